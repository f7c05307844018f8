/// <summary>
/// A data record for one CjsConfig entry: an ID, type and condition numbers, paired jiangli fields,
/// two texts and two flags.
/// </summary>
public class CjConfig
{
	public int ID;

	public int chengjiuType;

	public int conditionType;

	public int conditionNum;

	public int jiangliNum1;

	public int jiangliNum2;

	public int jiangliType1;

	public int jiangliType2;

	public string jiangliSp1;

	public string jiangliSp2;

	public string content;

	public string endcontent;

	public bool isFinish;

	public bool isLinqu;
}
