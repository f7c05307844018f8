/*
 * Drives a chapter-based level select page. Start splits the level page's comma-separated config
 * into chapter names, works out how many levels each chapter holds, builds that many reusable
 * level buttons and selects the level after the last one cleared. Setting Bindex redraws the
 * buttons for that chapter and, for a locked chapter above the first, opens the unlock page.
 * chanceLevel and chanceLevel3 then pick currBtn among the buttons and scroll to it. A change of
 * selection slides the description panel out and back in, and the start button stores the chosen
 * level in ConfigManager before moving to the ready-match state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class NewLevelUI : DangPage
{
	public GameObject starObj;
	public GameObject gridObj;
	public UILabel star1L;
	public UILabel star2L;
	public UILabel star3L;
	public UIScrollView scrollView;
	public GameObject tt;
	public UILabel levelName;
	public UILabel zhangName;
	public UILabel starL;
	public UILabel chuangguanL;
	public UIButton[] levenBtn;
	public UIButton leftBtn;
	public UIButton rightBtn;
	public GameObject currSp;
	private string[] levelnameArr;
	public UILabel introduce1L;
	public UILabel introduce2L;
	private UISprite bgground;
	private int maxcount;
	private int lastindex = 0;

	public UILabel jiesuoL;
	public UIButton startBtn;

	/// <summary>
	/// Vertical step per button that chanceLevel uses to place the grid; chanceLevel3 uses
	/// itemPadding for its scroll offsets instead.
	/// </summary>
	private int place = 280;
	private int itemPadding = 268;
	JiesuoZhangjie zj;
	/// <summary>
	/// Resolved when the component is constructed, not in Start.
	/// </summary>
	private TopUI topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
	private int pageNum = 0;
	private int bigMaxLevel;

	private int bindex = 1;

	/// <summary>
	/// Chapter index from 1 to bigMaxLevel; values outside that range are dropped without effect,
	/// so leftDown on chapter 1 only reruns chanceLevel3.
	/// </summary>
	public int Bindex {
		get{ return  bindex; }
		set {
			if (value < 1 || value > bigMaxLevel) {
				
				return;
			}

			bindex = value;
			updateUI ();
			// A chapter above the first with no stored unlock flag shows the unlock page on top
			// and a zero star count, unless debugMode is set. Moving to an unlocked chapter closes
			// that page and shows the description panel again.
			if (bindex > 1 && ConfigManager.GetInstance ().getPrefsUnLockBigLevel (bindex) == 0 && !ConfigManager.debugMode) {
				if (!UIManager.GetInstance ().isExistPage (PageType.jiesuozhangjie)) {
					zj = UIManager.GetInstance ().openUI (PageType.jiesuozhangjie) as JiesuoZhangjie;
				}
				if (!zj.isOpen) {
					zj.Refresh (null);
				}
				zj.UpdateContent ();
				starL.text = "0/18";
			} else if (zj != null) {
				zj.Exit ();
				tt.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Sets the chapter without going through the setter, so no redraw or unlock check happens;
	/// zero is ignored.
	/// </summary>
	public void resetIndex(int n)
	{
		if (n == 0) {
			return;
		}
		bindex = n; 
	}




	public int lv = 1;
	void Update () {
		// Pins the page at the origin and handles the back key every frame while this screen
		// runs.
		gameObject.transform.localPosition = Vector3.zero;
		GameFacadeManager.Instance.backEscape ();
		// Pressing O scrolls the list by 280 units on y.
		if (Input.GetKeyDown (KeyCode.O)) {
			scrollView.MoveRelative (new Vector3 (0, 280, 0));		
		}
	}
	/// <summary>
	/// Maps a race type to its description text; a type without a case gives an empty string.
	/// </summary>
	private string getIntroducename (int raceType)
	{
		switch (raceType) {
		case 1:
			return "时间结束前，撞毁指定\n数量的赛车。根据撞毁\n数量决定评分";
		case 2:
			return"跑完指定的圈数。\n根据抵达终点\n的排名决定评分";
		case 3:
			return "在规定时间内完成指定\n圈数";
		case 7:
			return "在倒计时期间，尽量收\n集更多的金币";
		case 8:
			return "在倒计时期间不要落到\n最后一名，根据名次决\n定评分";
		case 5:
			return  "躲避逆行的车辆限定时间\n内到达终点";
		case 9:
			return "时间结束前，根据指定时间\n跑完圈数。根据比赛完\n成圈数决定评分";
		default:
			return string.Empty;
		}
	}


	/// <summary>
	/// Writes one star requirement into lab: types 1, 3 and 5 show the threshold L, types 2 and 8
	/// show star as a finishing place, and type 9 turns star 1 into 3 laps, star 3 into 1 lap and
	/// anything else into 2. Other types leave the label unchanged.
	/// </summary>
	private void getStarName (UILabel lab, int type, int L, int star = 0)
	{
		switch (type) {
		case 1:
			lab.text = "累计撞毁" + L + "辆";
			break;
		case 2:
			lab.text = "第" + star + "名";
			break;
		case 3:
			lab.text = (L )+ "秒内完成";
			break;
		case 8:
			lab.text = "第" + star + "名";
			break;
		case 5:
			lab.text = L + "秒内完成";
			break;
		case 9:
			int s = 2;
			if (star == 1)
				s = 3;
			if (star == 3)
				s = 1;
			lab.text = "完成" + s + "圈";
			break;

		}
	}


	/// <summary>
	/// Both arguments are ignored; the unlock hint text is fixed.
	/// </summary>
	private void getFinishLevel (int type, int r)
	{
		jiesuoL.text = "完成本关1星以上解锁";
	}

	/// <summary>
	/// Fills the three star labels from the selected level's config. Gold matches hide the first
	/// two labels and show one message; lap matches are shown as places 3, 2 and 1 for stars one to
	/// three, and other types are formatted by their own match type.
	/// </summary>
	private void UpdateStarL ()
	{
		if (currBtn != null) {
			LevelConfig config = currBtn.levelC;
			if (config.matchtype == (int)MatchType.GOLD_MATCH) {
				star1L.gameObject.SetActive (false);
				star2L.gameObject.SetActive (false);
				star3L.text = "完成比赛即可获得三星";
			} else {
				star1L.gameObject.SetActive (true);
				star2L.gameObject.SetActive (true);
				if (config.matchtype == (int)MatchType.LAP_MATCH) {
					getStarName (star1L, 2, config.star1num, 3);
					getStarName (star2L, 2, config.star2num, 2);
					getStarName (star3L, 2, config.star3num, 1);
				} else {
					getStarName (star1L, config.matchtype, config.star1num, 3);
					getStarName (star2L, config.matchtype, config.star2num, 2);
					getStarName (star3L, config.matchtype, config.star3num, 1);
				}
			}
		}
	}

	public List<NewLevelBtn> levelList = new List<NewLevelBtn> ();

	protected override void Start ()
	{

		UIEventListener.Get (leftBtn.gameObject).onClick = leftDown;
		UIEventListener.Get (rightBtn.gameObject).onClick = rightDown;

	
		UIEventListener.Get (startBtn.gameObject).onClick = startDown;
		PagesConfig pageS = ConfigManager.GetInstance ()._pagesCfgs;
		PageConfig levelPageCfg =	pageS.GetCfg (PageType.level.ToString ());
		// Each comma-separated entry is one chapter name, so the entry count is the chapter count.
		levelnameArr = levelPageCfg.peizhi.Split (new char[]{ ',' });
		bigMaxLevel = levelnameArr.Length;


		initLevelUI ();

	}

	public GameObject guaObj;

	void initLevelUI ()
	{
		maxcount = ConfigManager.GetInstance ()._levelsCfgs.GetCount ();
		// Integer division: 60 levels over 3 chapters gives 20 buttons per chapter, and any
		// remainder levels get no button.
		pageNum = maxcount / bigMaxLevel;
		GameObject go = null;
		NewLevelBtn ns ;
		for (int i = 0; i < pageNum; i++) {
			// One prefab instance per slot in a chapter; updateUI reuses these same buttons for
			// every chapter by giving them new level numbers.
			go = Instantiate (Resources.Load (ResourcePathDefine.level_path+"zhangjie02"))as GameObject;
			go.name = "l" + i;
			go.transform.parent = guaObj.transform;
			go.transform.localScale = Vector3.one;
			ns = go.GetComponent<NewLevelBtn> ();
			levelList.Add (ns);
		}
		chanceLevel ();
	}

	public void updateUI ()
	{

		// For bindex 2 and pageNum 20 this shows levels 21 to 40, with button t holding level
		// startLevel + t.
		int startLevel = (bindex - 1) * pageNum + 1;
		int endLevel = bindex * pageNum;
		int maxLevel = (bindex - 1) * pageNum + maxcount % pageNum;
		if (endLevel > maxcount) {
			endLevel = maxLevel;
		}
		refreshStar (startLevel, endLevel);
		int t = 0;
		int ct = 0;
		zhangName.text = "第" + bindex + "章";
		levelName.text = levelnameArr [bindex - 1];
		ct = startLevel;
		for (; ct <= endLevel; ct++) {

			levelList [t].gameObject.SetActive (true);
			levelList [t].updateBtnState (ct);
			levelList [t].quan.SetActive (false);
			t++;
		}
		if (currBtn != null) {
			currBtn.quan.SetActive (true);
		}


	}

	private void refreshStar (int startL, int endL)
	{
		// Each level can give three stars, so a chapter of 20 levels shows a maximum of 60.
		int maxStarL = pageNum * 3;
		int currStarNum = ConfigManager.GetInstance ().getChapterStarCount (startL, endL);
		starL.text = currStarNum + "/" + maxStarL;
		chuangguanL.text = ConfigManager.GetInstance ().finishlevel.ToString();
		refreshLevelJieshao ();


	}
	public NewLevelBtn currBtn;
	public NewLevelBtn lastBtn;

	public void refreshLevelJieshao ()
	{
		if (currBtn != null) {
			// Reacts only when the selection differs from the one last shown, so the later call
			// from ww does not replay the slide.
			if (lastBtn == null || lastBtn != currBtn) {
				int r;
				// r is the finished star count, raised to at least 1.
				if (currBtn.levelC.finishStar == 0)
					r = 1;
				else
					r = currBtn.levelC.finishStar;
				getFinishLevel (currBtn.levelC.matchtype, r);
				UpdateStarL ();
				lastBtn = currBtn;
				// Slides the panel out to x 1000 over 0.3 s; fuckjieshao, 0.6 s later, slides it
				// back and fills in the new text.
				TweenPosition slideTween = TweenPosition.Begin (tt, 0.3f, new Vector3 (1000, 0, 0));
				slideTween.PlayForward ();
				Invoke ("fuckjieshao", 0.6f);
			} 
		}

	}

	private void fuckjieshao ()
	{
		if (currBtn != null) {
			TweenPosition slideTween = TweenPosition.Begin (tt, 0.3f, new Vector3 (0, 0, 0));
			slideTween.PlayForward ();
			introduce1L.text = currBtn.levelC.name;
			introduce2L.text = getIntroducename (currBtn.levelC.matchtype);
		}
	}


	/// <summary>
	/// Reopening reselects and scrolls through chanceLevel3, and ddd shows the shop label on the
	/// top bar 0.1 s later.
	/// </summary>
	public override void Refresh (object refreshData)
	{
		GameFacadeManager.Instance.isMainBg = true;
		isOpen = true;
		gameObject.SetActive (true);

		topUI.closeInMatch ();
		Invoke ("ddd", 0.1f);
		chanceLevel3 ();
		UIManager.GetInstance().maskUI.gameObject.SetActive(false);

		// When audio is switched off, the AudioSource on the object named Camera is disabled if
		// both exist.
		if (GameFacadeManager.Instance.IsCloseAudio) {
			GameObject cameraObj = GameObject.Find ("Camera");
			if (cameraObj != null) {
				AudioSource audioSource = cameraObj.GetComponent<AudioSource> ();
				if (audioSource != null) {
					audioSource.enabled = false;
				}
			}




		}
	}

	void ddd ()
	{
		topUI.shopSp.gameObject.SetActive (true);
		topUI.shopL.text = "推图赛";
	}

	/// <summary>
	/// Restores the top bar and mask depth and closes the unlock page if one was opened from here.
	/// </summary>
	public override void Exit ()
	{
		base.Exit ();
		UIManager.GetInstance ().setMaskDepth (23);
		topUI.openInMatch ();
		if (zj != null) {
			zj.Exit ();
		}

	}

	/// <summary>
	/// Keeps a single highlighted sprite: the previous one is hidden before s is shown.
	/// </summary>
	public void chanceSp (GameObject s)
	{
		if (currSp != null) {
			currSp.SetActive (false);
		}
		currSp = s;
		currSp.SetActive (true);
	}

	//define the selected level
	public void chanceLevel ()
	{
		// Selects the level after the last one cleared; it is zero only if finishlevel is -1,
		// and that case is mapped to level 1.
		int currentLevel =ConfigManager.GetInstance().finishlevel+1;
		if (currentLevel == 0) {
			currentLevel = 1;
		}
		int p;
		// Ceiling division gives the chapter: with pageNum 20, levels 25 and 40 both fall in
		// chapter 2.
		if (currentLevel % pageNum == 0) {
			p = currentLevel / pageNum;
		} else {
			p = currentLevel / pageNum + 1;
		}
		int index = p;
		//index is the big number
		Bindex = index;
		int selectIndex = 0;
		for (int j = 0; j < levelList.Count; j++) {
			if (levelList [j].lev == currentLevel) {
				selectIndex = j;
				currBtn = levelList [j];
				Invoke ("ww", 0.5f);
				break;
			}
		}


		// Buttons at index 0 and 1 leave the grid where it is; index 4 moves it to y 840, that is
		// (4 - 1) * 280.
		if (selectIndex > 1) {
			selectIndex--;
			selectIndex *= place;
			gridObj.transform.localPosition = new Vector3 (0, selectIndex, 0);
		}
		refreshLevelJieshao ();

	}

	/// <summary>
	/// Delayed callback that shows the ring on whichever button is current when it fires, then
	/// refreshes the description.
	/// </summary>
	private void ww ()
	{
		if (currBtn != null) {
			currBtn.quan.SetActive (true);
		}
		refreshLevelJieshao ();
	}

	public void startDown (GameObject go)
	{
		
		if (currBtn != null) {

			if (currBtn.levelC.matchtype == (int)MatchType.GOLD_MATCH) {
					// A type 7 level that has already been played opens the gold page while goldticket is
					// zero, rather than starting the race.
					if(ConfigManager.GetInstance().goldticket==0&&ConfigManager.GetInstance().finishlevel>=currBtn.lev)
					{
						UIManager.GetInstance().openUI(PageType.gold);
						return;
					}
				
				// The ticket is cleared on every gold start, so starting an already played gold
				// level again leads to the gold page until goldticket is set again.
				ConfigManager.GetInstance ().goldticket = 0;

			}
			Debug.Log ("currBtn.lev  " + currBtn.lev + "  " + ConfigManager.GetInstance ().currLevel);
			ConfigManager.GetInstance ().currLevel = currBtn.lev;
			GameFacadeManager.NeedReload = false;
			GameFacadeManager.Instance.nextPage (GameState.readyMatch);
		}
	}

	/// <summary>
	/// The arrow handlers change chapter through the Bindex setter, then reselect and scroll.
	/// </summary>
	public void rightDown (GameObject go)
	{

		Bindex++;
		chanceLevel3 ();

	}

	public void leftDown (GameObject go)
	{

		Bindex--;
		chanceLevel3 ();
	}

	public void chanceLevel3 ()
	{
		int currentLevel = ConfigManager.GetInstance ().finishlevel + 1;
		int selectLevel = currentLevel;
		// Computes pageNum and the chapter names from the same config Start reads, if they are not
		// set yet.
		if (pageNum == 0) {
			maxcount = ConfigManager.GetInstance ()._levelsCfgs.GetCount ();

			if (bigMaxLevel == 0) {
				PagesConfig pageS = ConfigManager.GetInstance ()._pagesCfgs;
				PageConfig levelPageCfg = pageS.GetCfg (PageType.level.ToString ());
				levelnameArr = levelPageCfg.peizhi.Split (new char[]{ ',' });
				bigMaxLevel = levelnameArr.Length;
			}
			pageNum = maxcount / levelnameArr.Length;
		}

		int p = currentLevel % pageNum;
		//判断本章节最大级数
		int mmLevel = bindex * pageNum;
	
		// A chapter already fully cleared selects its last level: with pageNum 20 and finishlevel
		// 45, chapter 2 selects level 40 while chapter 3 selects level 46.
		if(ConfigManager.GetInstance ().finishlevel>=mmLevel)
		{
			selectLevel = mmLevel;
		}
		if (currBtn != null) {
			currBtn.quan.SetActive (false);
		}
		// A chapter the player has not reached holds no level to select: the reused buttons now
		// hold other levels, so nothing stays selected.
		currBtn = null;
	
		int gridT = -1;
		for (int j = 0; j < levelList.Count; j++) {
			if (levelList [j].lev == selectLevel) {
				gridT = j;
				currBtn = levelList [j];
				Invoke ("ww", 0.5f);
				break;
			}
		}
		// The offset is added to the current scroll. gridT 0 uses 176 and the last button 1067;
		// otherwise the offset is gridT * 268, minus (p - 2) * 268 when p is 3 or more, and 0 when
		// p is 0. For currentLevel 46 on button 5, p is 6 and the offset is 1340 - 1072 = 268.
		// With no matching button, gridT stays -1.
		int scrollOffset = gridT * itemPadding;
		if (gridT == 0) {
			scrollOffset = 176;
		}
		if (gridT == pageNum - 1) {
			scrollOffset = 1067;
		} 
		if (p >= 3) {
			scrollOffset -= (p - 2) * itemPadding;
		}

		if (p == 0) {
			scrollOffset = 0;
		}

		scrollView.MoveRelative (new Vector3 (0, scrollOffset, 0));
		refreshLevelJieshao ();
	}
}
