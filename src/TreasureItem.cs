/*
 * Reward slot that setSp fills from a type, count and id. Types 0 to 3 pick a fixed sprite, and
 * type 4 treats num as a car id and shows that car's logo and name. open and close show or hide
 * the dangban sprite.
 */
using UnityEngine;

public class TreasureItem : MonoBehaviour
{
	public int itemType;

	public int Num;

	public float Rank;

	public UISprite dangban;

	public UISprite sp;

	public UILabel treasureNameLab;

	public string spname;

	public int ID;

	public string carname;

	public TreasureItem()
	{
	}

	public void close()
	{
		this.dangban.gameObject.SetActive(false);
	}

	private void Start()
	{
	}

	public void open()
	{
		this.dangban.gameObject.SetActive(true);
	}

	public void setSp(int type, int num, int id)
	{
		this.ID = id;
		this.Num = num;
		// The x-count label is set first; only type 4 replaces it, with the car config's carname.
		this.treasureNameLab.text = string.Concat("x", num);
		this.itemType = type;
		switch (type)
		{
			case 0:
			{
				string str = "ui_topuishopjb";
				this.sp.spriteName = str;
				this.spname = str;
				break;
			}
			case 1:
			{
				string str = "ui_quanchangtisu";
				this.sp.spriteName = str;
				this.spname = str;
				break;
			}
			case 2:
			{
				string str = "ui_fangyu";
				this.sp.spriteName = str;
				this.spname = str;
				break;
			}
			case 3:
			{
				string str = "ui_leidian";
				this.sp.spriteName = str;
				this.spname = str;
				break;
			}
			case 4:
			{
				CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)num);
				string str = cfg.carlogo;
				this.sp.spriteName = str;
				this.spname = str;
				this.carname = cfg.name;
				this.treasureNameLab.text = cfg.carname;
				break;
			}
			// Other types keep the previous sprite and spname.
			default:
			{
				break;
			}
		}
	}

	private void Update()
	{
	}
}
