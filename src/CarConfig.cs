/// <summary>
/// A data record for one car; CarCheshen reads several integer fields as tenths, where zero means a
/// default.
/// </summary>
public class CarConfig
{
	public int ID;

	public string name;

	public string model;

	public string carlogo;

	public int RMBPrice;

	public int turnSpeed;

	public string level;

	public int piaoyiR;

	public int pinyiRate;

	public int forwardRate;

	public int rightRate;

	public int xiuzhengV;

	public int startpy;

	public int endpy;

	public string carname;
}
