/*
 * In Start it reads the current level's config and fills the condition text, a match-type name and
 * three star thresholds. It then closes itself after 4 seconds by invoking the private close
 * method by name.
 */
using UnityEngine;
public class Tip3UI : UIBase
{
	public UILabel lab;
	public UILabel l1;
	public UILabel l2;
	public UILabel l3;
	public UILabel nameL;
	private void Start()
	{
		LevelConfig cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
		this.lab.text = "成就条件:" + cfg.introduce;
		// Kill matches show counts with a vehicle unit, lap matches show fixed places, and
		// TIME_MATCH and PAOKU_MATCH show seconds; any other match type leaves nameL and l1 to l3
		// unchanged.
		if (cfg.matchtype == (int)MatchType.KILL_MATCH)
		{
			this.nameL.text = "破坏赛";
			this.l1.text = cfg.star1num + "辆";
			this.l2.text = cfg.star2num + "辆";
			this.l3.text = cfg.star3num + "辆";
		}
		else if (cfg.matchtype == (int)MatchType.LAP_MATCH)
		{
			this.nameL.text = "排位赛";
			this.l1.text = "第一名";
			this.l2.text = "第二名";
			this.l3.text = "第三名";
		}
		else if (cfg.matchtype == (int)MatchType.TIME_MATCH)
		{
			this.nameL.text = "限时赛";
			this.l1.text = cfg.star1num + "秒";
			this.l2.text = cfg.star2num + "秒";
			this.l3.text = cfg.star3num + "秒";
		}
		else if (cfg.matchtype == (int)MatchType.PAOKU_MATCH)
		{
			this.nameL.text = "躲避赛";
			this.l1.text = cfg.star1num + "秒";
			this.l2.text = cfg.star2num + "秒";
			this.l3.text = cfg.star3num + "秒";
		}
		base.Invoke("close", 4f);
	}
	private void close()
	{
		this.Exit();
	}
	private void Update()
	{
	}
}
