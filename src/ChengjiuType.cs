/// <summary>
/// Names two ChengjiuType kinds, dayType as 1 and historyType as 2.
/// </summary>
public enum ChengjiuType
{
	dayType = 1,
	historyType = 2,
}
