using System.Collections.Generic;

public class AicarsConfig
{
	public List<AicarConfig> aicars;

	/// <summary>
	/// Looks up by list index. It returns null when the index is out of range.
	/// </summary>
	public AicarConfig GetCfg(uint i)
	{
		if (this.aicars.Count > i)
		{
			return this.aicars[(int)i];
		}
		return null;
	}

	/// <summary>
	/// Looks up by ID field and returns the first match, or null.
	/// </summary>
	public AicarConfig GetCfg(int ID)
	{
		for (int i = 0; i < this.aicars.Count; i++)
		{
			if (this.aicars[i].ID == ID)
			{
				return this.aicars[i];
			}
		}
		return null;
	}

	public int GetCount()
	{
		return this.aicars.Count;
	}
}
