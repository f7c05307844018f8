/// <summary>
/// Holds two flags, isFinish and isLinqu, and has no behaviour.
/// </summary>
public class Chengjiu
{
	public bool isLinqu;

	public bool isFinish;
}
