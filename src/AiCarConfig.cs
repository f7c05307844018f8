/// <summary>
/// A plain data record for one AI car that AicarsConfig finds by ID or by list position; it has no
/// logic.
/// </summary>
public class AicarConfig
{
	public int ID;

	public int maxspeed;

	public int accspeed;

	public string color;

	public int cartype;

	public string skillLevel;

	public int hero;

	public int falltime;

	public int addRankSpeed;

    public int daodangailv;

    public int chongcigailv;
}
