/*
 * Holds the loaded car list and finds an entry by list position or by ID, returning null when none
 * matches.
 */
using System.Collections.Generic;

public class CarsConfig
{
	public List<CarConfig> cars;

	public CarConfig GetCfg(uint i)
	{
		if (this.cars.Count > i)
		{
			return this.cars[(int)i];
		}
		return null;
	}

	/// <summary>
	/// This is a linear scan in which the first entry with a matching ID wins.
	/// </summary>
	public CarConfig GetCfg(int ID)
	{
		for (int i = 0; i < this.cars.Count; i++)
		{
			if (this.cars[i].ID == ID)
			{
				return this.cars[i];
			}
		}
		return null;
	}

	public int GetCount()
	{
		return this.cars.Count;
	}
}
