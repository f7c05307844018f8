/*
 * Drives the game through its menus and into races with scripted steps, then checks the open
 * pages, the saved values and the live race objects. The helpers build on each other. EnterLevels
 * starts at the car port with the saved values and opens the level select. EnterRace goes on from
 * there into level 1 until the countdown is over, so a test that calls it begins mid-race. Saved
 * values are given as "key=value" strings before any page opens, which is how tests set coins,
 * stamina, stars or the first-race flag. Every test ends by asserting that World.Errors stayed
 * empty, so any error logged along the way fails it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RaceFlowTests
{
	/// <summary>
	/// Fetches the page of the given type from the UI manager; the "as" cast gives null rather than
	/// throwing on a mismatched type, so a wrong T shows up later as a null reference.
	/// </summary>
	static T Page<T>(PageType type) where T : UIBase
	{
		return UIManager.GetInstance().getUI(type) as T;
	}

	static void EnterLevels(params string[] saved)
	{
		// The saved values go in before the pve button is clicked, so the level select opens on
		// them.
		Play.CarPort(saved);
		Play.Do("click pveBtn", "wait 1");
	}

	// From the level select: level 1 (a lap race), start, the intro skipped by a tap, the 3-2-1 over.
	static void EnterRace(params string[] saved)
	{
		EnterLevels(saved);
		// l0 is the first level entry of the list; the wait lets the preparation page open before
		// Play.Start takes over.
		Play.Do("click l0/btn", "click startBtn", "wait 1");
		Play.Start();
	}

	[Fact]
	public void LevelSelectShowsChaptersStarsAndLocksAndALevelLeadsToPreparation()
	{
		// Five levels cleared, three stars on level 1 and two on level 2: the chapter shows 3 + 2
		// = 5 of 18, six levels at three stars each.
		EnterLevels("finishlevel=5", "star_1=3", "star_2=2");
		NewLevelUI ui = Page<NewLevelUI>(PageType.level);
		Assert.Contains("level(Clone)", Play.Show("pages:"));
		Assert.Equal("第1章", ui.zhangName.text);
		Assert.Equal("5/18", ui.starL.text);
		Assert.Equal(6, ui.currBtn.lev); // the next level to play is chosen
		// starArr counts from zero: three stars light index 2, while two stars light index 1 but
		// not 2.
		Assert.True(ui.levelList[0].starArr[2].activeSelf);
		Assert.False(ui.levelList[1].starArr[2].activeSelf);
		Assert.True(ui.levelList[1].starArr[1].activeSelf);
		// Level 6 comes right after the last cleared level, so it is open.
		Assert.False(ui.levelList[5].lockObj.activeSelf);

		Play.Do("click rightBtn", "wait 1");
		Assert.Equal("第2章", ui.zhangName.text);
		Assert.Contains("jiesuozhangjie(Clone)", Play.Show("pages:"));
		// Chapter 2 is still locked, so the chapter-unlock page opens with its condition text.
		Assert.Equal("完成上一章节全部关卡且获得9颗星解锁", Page<JiesuoZhangjie>(PageType.jiesuozhangjie).contentL.text);
		Assert.True(ui.levelList[0].lockObj.activeSelf); // level 7: more than one past the last cleared
		Play.Do("click l0/btn");
		// A locked level cannot be started, so the start button stays hidden.
		Assert.False(ui.startBtn.gameObject.activeSelf);
		Play.Do("click confirmBtn", "wait 1"); // unlock it now: for coins
		Assert.Contains("lockmatch(Clone)", Play.Show("pages:"));
		// Coins are read just before the confirm, so the drop of 100 is measured from here.
		int coins = Config.belongs;
		Play.Do("click lockmatch(Clone)/confirmBtn", "wait 1");
		Assert.Equal(coins - 100, Config.belongs);
		// The unlock is saved per chapter: chapter 2 now reads 1.
		Assert.Equal(1, Config.getPrefsUnLockBigLevel(2));
		// Leaving chapter 2 and coming back must not reopen the unlock page once the chapter is
		// unlocked.
		Play.Do("click leftBtn", "click rightBtn", "wait 1");
		Assert.False(Page<JiesuoZhangjie>(PageType.jiesuozhangjie).isOpen);
		Play.Do("click leftBtn", "wait 1");

		Play.Do("click l1/btn");
		// In chapter 1, l1 is level 2; clicking it sets the current level before the start.
		Assert.Equal(2, Config.currLevel);
		Play.Do("click startBtn", "wait 1");
		// Only the top bar and the preparation page are left open.
		Assert.Equal("pages: top(Clone), readymatch(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PreparationSellsBoostsForCoinsAndStartSpendsOneStamina()
	{
		EnterLevels("money=500");
		Play.Do("click startBtn", "wait 1");
		Assert.Equal(700, Config.belongs); // with the login bonus and today's sign-in
		// b2 adds one of the first item and b1 sets the speed buff: 700 down to 100 is 600 for the
		// two.
		Play.Do("click b2/btn", "click b1/btn", "wait 1");
		Assert.Equal(1, Config.currItem1);
		Assert.True(GameFacadeManager.Instance.speedBuff);
		Assert.Equal(100, Config.belongs);
		Assert.False(World.Find("b1/btn").GetComponent<UIButton>().isEnabled); // once only

		Play.Do("click b3/btn", "wait 1"); // 100 left, a shield costs 100: bought; the thunder then is not
		Play.Do("click b4/btn", "wait 1");
		Assert.Equal(1, Config.currItem2);
		Assert.Equal(0, Config.currItem3);
		// The thunder the coins cannot pay for opens the coin offer page instead.
		Assert.Contains("goumaidef(Clone)", Play.Show("pages:"));
		Play.Do("click goumaidef(Clone)/closeBtn");

		Play.Do("click skillPane1/qianghuaBtn", "click skillPane3/qianghuaBtn"); // skill upgrades, up to the items table's last level
		Assert.Equal("速度技能+1", World.Find("skillPane1/tipL").GetComponent<UILabel>().text);
		Play.Do("click skillPane1/qianghuaBtn", "click skillPane1/qianghuaBtn");
		Assert.Equal("速度满级", World.Find("skillPane1/tipL").GetComponent<UILabel>().text);
		// Speed was upgraded three times in all and shows its maximum; the shield was upgraded
		// once.
		Assert.Equal(3, Config.getPrefsLevelSkill((int)SkillType.SpeedUp));
		Assert.Equal(2, Config.getPrefsLevelSkill((int)SkillType.Shield));

		Play.Do("click startBtn", "wait 3");
		// Starting the race takes one stamina.
		Assert.Equal(9, Config.tili);
		Assert.Equal("scene: map1", Play.Show("scene:"));
		Play.Do("key Mouse0", "wait 1");
		// The top speed is read right after the tap, so the read three seconds later shows whether
		// the boost was applied.
		float maxSpeed = Match.myCar.maxSpeed;
		Play.Do("wait 3");
		Assert.Equal(maxSpeed * 1.1f, Match.myCar.maxSpeed, 3); // the speed boost, spent on this race
		Assert.False(GameFacadeManager.Instance.speedBuff);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void NoStaminaOpensTheStaminaPageThatRefillsForCoins()
	{
		Play.CarPort("tili=0", "money=19900");
		// The ladder page asks for a player name first; Racer is typed and confirmed before the
		// challenge button is reached.
		Play.Do("click pvpBtn", "wait 2", "click pvpBtn", "wait 1", "type nameL Racer", "click confirmBtn", "wait 2");
		Play.Do("click tiaozhanBtn", "wait 1");
		Assert.Contains("notili(Clone)", Play.Show("pages:"));
		// With no stamina, the preparation page must not open.
		Assert.DoesNotContain("readymatch", Play.Show("pages:"));
		Play.Do("click notili(Clone)/confirmBtn", "wait 1");
		Assert.Equal(10, Config.tili);
		Assert.Equal(100, Config.belongs);
		// The ladder page's stamina label shows the refill at once.
		Assert.Equal("10", Page<JinjibisaiUI>(PageType.pvp).tiliL.text);
		Play.Do("click tiaozhanBtn", "wait 1");
		Assert.Contains("readymatch(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void RaceLoadsTrackAndCarsAndTheIntroGivesWayToTheCountdownAndTheHud()
	{
		EnterLevels();
		// The first start click leaves the level select for the preparation page; the second
		// starts the race.
		Play.Do("click startBtn", "wait 1", "click startBtn", "wait 3");
		Assert.Equal("scene: map1", Play.Show("scene:"));
		Assert.IsType<LapMatchController>(Match);
		Assert.NotNull(Me);
		Assert.Equal(6, Match.matchInfos.Count); // the player and the five AI markers of the track
		// The intro animation holds the match in this state until a tap.
		Assert.Equal(MatchState.MATCH_STATE_READY_ANIMATOR, Match.currentState);
		Assert.Equal("pages: load(Clone), match(Clone)", Play.Show("pages:"));
		// An AI car's position is kept, to show later that it moved.
		Vector3 aiStart = AIs[0].transform.position;

		// The tap skips the intro and closes the loading page; three seconds of countdown follow
		// before racing.
		Play.Do("key Mouse0", "wait 1");
		Assert.Equal(MatchState.MATCH_STATE_READY_COUNTDOWN, Match.currentState);
		Assert.Equal("pages: match(Clone)", Play.Show("pages:"));
		Assert.False(Match.isRacing);
		Play.Do("wait 3");
		Assert.True(Match.isRacing);
		Play.Do("wait 2");
		Assert.True((AIs[0].transform.position - aiStart).magnitude > 1f); // the AI cars drive
		NewMatchUI hud = Page<NewMatchUI>(PageType.match);
		Assert.Equal("第1关", hud.levelL.text);
		Assert.StartsWith("00:0", hud.timeL.text);
		Assert.NotEqual("0", hud.kmL.text);
		Assert.Equal("2", hud.quanNum2L.text); // laps to run
		Assert.False(hud.stopBtn.isEnabled); // no pause in the player's very first race
		Assert.Equal("8/8", hud.rankNumL.text);
		// The player passes checkpoint 0, after which the rank label counts among the six cars.
		Pass(Me, 0);
		Play.Do("wait 1");
		Assert.Equal(Match.getCurrentIndex() + "/6", hud.rankNumL.text); // the place, once over the start line
		Assert.Empty(World.Errors);
	}

	// At speed, off the centre line and steered further out: the turn grows with the distance, the same on either side.
	[Fact]
	public void SteeringOutwardsOffTheCentreLineTurnsAlikeOnEitherSide()
	{
		EnterRace();
		Car car = Me.GetComponent<Car>();
		Play.Do("wait 3");
		// The car must be at speed before the test, since it checks turning at speed.
		Assert.True(car.currentSpeed >= 20f);
		float[] turns = new float[2];
		for (int side = 0; side < 2; side++)
		{
			car.transform.position = new Vector3(side == 0 ? -10f : 10f, 0, car.transform.position.z); // the track's checkpoints are at the origin
			car.transform.rotation = Quaternion.identity;
			// The tilt points outward on each side: left at x -10, right at x +10.
			Play.Do("axis tilt " + (side == 0 ? "-0.5" : "0.5"), "wait 0.2");
			Assert.True(car.IState);
			float yaw = car.transform.eulerAngles.y;
			// The yaw is folded into its distance from straight ahead, so 350 degrees becomes 10
			// and a left and a right turn compare by size.
			turns[side] = yaw > 180f ? 360f - yaw : yaw;
			// The tilt is released between the sides, so the second side starts level.
			Play.Do("axis tilt 0", "wait 0.1");
		}
		// The two turns must agree within half a degree.
		Assert.Equal(turns[0], turns[1], 0.5f);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PauseMenuContinuesRestartsAndQuits()
	{
		EnterRace("firstMatch=1"); // the pause button is off in the very first race only
		NewMatchUI hud = Page<NewMatchUI>(PageType.match);
		// The pause page opens over the HUD, and the clock label must not move while it is open.
		Play.Do("click stopBtn", "wait 1");
		Assert.Equal("pages: match(Clone), matchsz(Clone)", Play.Show("pages:"));
		string time = hud.timeL.text;
		Play.Do("wait 2");
		Assert.Equal(time, hud.timeL.text);
		// cBtn resumes the race, and the clock moves on again.
		Play.Do("click cBtn", "wait 2");
		Assert.NotEqual(time, hud.timeL.text);
		Assert.True(Match.isRacing);

		// startBtn on the pause page leads to the restart confirmation.
		Play.Do("click stopBtn", "click startBtn", "wait 1");
		Assert.Contains("zhanting(Clone)", Play.Show("pages:"));
		// Confirming reloads the race back to its intro, with the loading page shown.
		Play.Do("click qdtn", "wait 3");
		Assert.Equal("pages: load(Clone), match(Clone)", Play.Show("pages:"));
		Assert.Equal(MatchState.MATCH_STATE_READY_ANIMATOR, Match.currentState);
		Assert.Equal(9, Config.tili); // a restart is no new start
		Play.Do("key Mouse0", "wait 5");
		Assert.True(Match.isRacing);

		// fqBtn quits to the car port; the time scale must be back to 1 after leaving a paused
		// race.
		Play.Do("click stopBtn", "click fqBtn", "wait 3");
		Assert.Equal("scene: cheku", Play.Show("scene:"));
		Assert.Contains("carport(Clone)", Play.Show("pages:"));
		Assert.DoesNotContain("match", Play.Show("pages:"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ItemsBoughtMidRacePauseItAreChargedInFullAndTopUpGoesThroughBilling()
	{
		EnterRace("firstMatch=1", "money=800");
		NewMatchUI hud = Page<NewMatchUI>(PageType.match);
		// "+" marks an item with no stock.
		Assert.Equal("+", hud.item1L.text);
		Play.Do("click skill1Btn", "wait 1");
		Assert.Contains("daoju(Clone)", Play.Show("pages:"));
		// The item shop pauses the race by stopping time.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("1000", Page<DaojuUI>(PageType.daoju).countL.text); // 10 nitros at 100
		Play.Do("click skillBtn", "click rightBtn"); // and one shield in the same purchase
		Assert.Equal("1100", Page<DaojuUI>(PageType.daoju).countL.text);

		Play.Do("click confirmBtn", "wait 1"); // 1100 > 1000 coins: the top-up offer
		Assert.Contains("goumaidef(Clone)", Play.Show("pages:"));
		Assert.Equal("2元", World.Find("jinb2yL").GetComponent<UILabel>().text);
		Play.Do("click goumaidef(Clone)/confirmBtn", "wait 1"); // the billing stand-in answers unpaid
		// The failed payment leaves the 1000 coins and both stocks as they were, restores time and
		// closes the shop.
		Assert.Equal("支付失败", Page<Tip2UI>(PageType.tip2).nameL.text);
		Assert.Equal(1000, Config.belongs);
		Assert.Equal(0, Config.currItem1);
		Assert.Equal(0, Config.currItem2);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("daoju", Play.Show("pages:"));

		// With only the nitros chosen, the 1000 coins pay exactly: 0 coins left and 10 in stock.
		Play.Do("wait 2", "click skill1Btn", "click confirmBtn", "wait 1");
		Assert.Equal(0, Config.belongs);
		Assert.Equal(10, Config.currItem1);
		Assert.Equal("10", hud.item1L.text);
		Assert.Equal(1f, Time.timeScale);

		Play.Do("wait 2", "click skill2Btn");
		Play.Do(Enumerable.Repeat("click leftBtn", 10).ToArray()); // down to one shield, the least
		Play.Do("click confirmBtn", "wait 1");
		Assert.Equal("100", Page<DaojuUI>(PageType.daoju).countL.text);
		AndroidJavaObject.BillingPaid = true; // each test starts unpaid again
		Play.Do("click goumaidef(Clone)/confirmBtn", "wait 1"); // paid: the 2000 pack, then the shield
		// 0 coins, plus the 2000 pack, minus the 100 shield, leaves 1900.
		Assert.Equal(1900, Config.belongs);
		Assert.Equal(1, Config.currItem2);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(World.Errors);
	}
}
