/*
 * One opponent row in a PVP list. chanceL fills the row from the AI car config and the car config.
 * The challenge button copies this row's car and rank fields into MatchManager and moves to the
 * ready-match state. When tili is zero it opens the notili page instead.
 */
using UnityEngine;
public class jinjiroleItem : MonoBehaviour
{
	public UILabel carnameL;
	public UILabel usernameL;
	public UILabel rankL;
	public UILabel accL;
	public UILabel speedL;
	public UIButton tiaozhanBtn;
	public UISprite chepai;
	public int carId;
	public int playerRank;
	public int pvpRank;
	private JinjibisaiUI ui;
	private void Start()
	{
		UIEventListener.Get(this.tiaozhanBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.tiaozhanDown);
	}
	public void chanceL(int aiId, int carId, string username, int rank)
	{
		AicarConfig cfg = ConfigManager.GetInstance()._aicarsCfgs.GetCfg(aiId);
		// Acceleration is shown divided by ten, for example accspeed 85 shows "8.5".
		this.accL.text = (cfg.accspeed / 10f).ToString();
		this.speedL.text = cfg.maxspeed.ToString();
		this.usernameL.text = username;
		CarConfig carCfg = ConfigManager.GetInstance()._carsCfgs.GetCfg(carId);
		this.chepai.spriteName = carCfg.carlogo;
		this.carnameL.text = carCfg.name;
		this.rankL.text = rank.ToString();
	}
	private void tiaozhanDown(GameObject go)
	{
		if (ConfigManager.GetInstance().tili == 0)
		{
			UIManager.GetInstance().openUI(PageType.notili);
			return;
		}
		// This reads the carId field, not the carId parameter of chanceL, which never stores it.
		MatchManager.pvpCarID = this.carId;
		// The assignment puts the car port's selected index into playerCarID and passes that same
		// value to chanceCartype.
		ConfigManager.GetInstance().chanceCartype(MatchManager.playerCarID = UICarPort.Instance.idx);
		MatchManager.playerLevel = this.playerRank;
		MatchManager.pvpLevel = this.pvpRank;
		GameFacadeManager.worldEnter = true;
		UIManager.GetInstance().closeUI(PageType.pvp);
		GameFacadeManager.Instance.nextPage(GameState.readyMatch);
	}
}
