/// <summary>
/// Folders under Resources that the scripts load prefabs, effects, sounds, shaders and configs from.
/// Every member is a prefix that callers join with a file name.
/// </summary>
public static class ResourcePathDefine
{
    //界面
    public const string UIPagePath = "UI/Pages/";
    public const string level_path = "UI/Items/";
    public const string cjItemPrefabPath = "UI/Items/";
    public const string BasePathRecource = "UI/Items/";

    //车模型
    public const string carPath = "Cars/";
    public const string carModel = "Cars/";
    public const string CarModelPath = "Cars/";
    public const string UI_PREFAB_DIR = "Cars/";

    //特效
    public const string effectPath = "Effects/";
    public const string EffectPath = "Effects/";
    public const string AIS = "Effects/";
    public const string aniPath = "Effects/";
    public const string SKILLPath = "Effects/";

    public const string shaderPath = "Shaders/";
    public const string SoundPath = "Sounds/";

    //玩家和AI赛车
    public const string charcatersPath = "Characters/";

    //赛道
    public const string MapPath = "Maps/";

    //配置
    public const string GAME_CONFIG_PATH = "Config/";
}
