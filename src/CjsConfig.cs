/*
 * Holds the loaded CjConfig list and looks entries up by position or by first matching ID,
 * returning null when nothing matches.
 */
using System.Collections.Generic;

public class CjsConfig
{
	public List<CjConfig> cjs;

	/// <summary>
	/// An unsigned index cannot be negative, so only the upper bound needs checking.
	/// </summary>
	public CjConfig GetCfg(uint i)
	{
		if (this.cjs.Count > i)
		{
			return this.cjs[(int)i];
		}
		return null;
	}

	public CjConfig GetCfg(int ID)
	{
		for (int i = 0; i < this.cjs.Count; i++)
		{
			if (this.cjs[i].ID == ID)
			{
				return this.cjs[i];
			}
		}
		return null;
	}

	public int GetCount()
	{
		return this.cjs.Count;
	}
}
