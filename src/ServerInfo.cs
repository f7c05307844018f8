using System.Collections.Generic;

/// <summary>
/// Names of the config tables under Resources/Config. The order is the load step order that
/// ConfigManager.FillObjectFromJSON maps to its tables: cars, levels, achievements, pages, AI cars,
/// items, upgrades, PvP.
/// </summary>
public static class ServerInfo
{
    public static List<string> GetAllConfigKeys()
    {
        return new List<string> { "cars", "levels", "cjs", "pages", "aicars", "items", "qianghuas", "pvps" };
    }
}
