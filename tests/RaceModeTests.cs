/*
 * Checks each race mode from the inside by driving the world directly. Pass and Laps move cars
 * through checkpoints, Enter puts a car into a pickup, and World.Trigger raises a collision. Race
 * boots a fresh game, seeds Random so the AI rolls repeat, and goes straight into a level; the
 * level number picks the mode: 1 laps, 2 kills, 3 time, 4 paoku, 5 gold, 6 elimination, 7 added
 * time. Won and Lost check the end flag and the single result page left open. Several tests run
 * two races in a row, each from a fresh boot, and the ladder tests start at the car port and go
 * through the pvp page.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RaceModeTests
{
	/// <summary>
	/// A property rather than a field, so it reads the current Me each time, including after a new
	/// race has started.
	/// </summary>
	static Car MyCar
	{
		get { return Me.GetComponent<Car>(); }
	}

	// A fresh game straight into a race, the AIs' rolls seeded.
	static void Race(int level, int seed = 1)
	{
		Play.Boot();
		// Seeded after the boot and before the race, so the AI rolls of the level repeat from run
		// to run.
		Random.seed = seed;
		Play.Race(level);
	}

	// What a physics engine would report: the player's thunder missile reached the car.
	static void ThunderReaches(GameObject car)
	{
		// First throws if no missile from a Car exists, so the player's thunder must have been
		// fired just before.
		World.Trigger(Object.FindObjectsOfType(typeof(DualMissileCrtl)).Cast<DualMissileCrtl>().First(m => m.sourceCar is Car).gameObject, car);
	}

	static void Won(int stars)
	{
		// _rankIndex holds the stars won.
		Assert.True(Match.gameOver);
		Assert.Equal(stars, Match._rankIndex);
		Assert.Equal("pages: victory(Clone)", Play.Show("pages:"));
	}

	static void Lost()
	{
		// A loss leaves gameOver false, with the fail page the only one open.
		Assert.False(Match.gameOver);
		Assert.Equal("pages: fail(Clone)", Play.Show("pages:"));
	}

	// A named player at the ladder (pvp) page.
	static void Ladder(params string[] saved)
	{
		Play.CarPort(saved);
		// With a username already set, one click reaches the ladder page.
		GameFacadeManager.Instance.username = "Kart_7";
		Play.Do("click pvpBtn", "wait 1");
	}

	[Fact]
	public void KillRaceGivesStarsByKillsWhenTheClockRunsOut()
	{
		Play.Boot();
		// One thunder is in stock, for the fifth kill.
		Config.currItem3 = 1;
		Random.seed = 1;
		Play.Race(2);
		Assert.IsType<KillMatchController>(Match);
		Pass(Me);
		foreach (GameObject ai in AIs.Take(4))
		{
			World.Trigger(ai, Me); // rammed: wiped out in a kill race
			Play.Do("wait 1.5");
		}
		Play.Do("click skill3Btn", "wait 0.1");
		ThunderReaches(AIs[0]); // the thunder reaches a fifth: destroyed too
		Play.Do("wait 1.5");
		// Five cars broken: four rammed and one hit by the thunder.
		Assert.Equal(5, Match.finishedBox);
		Assert.Equal("label quanNum2L: 5", Play.Show("label quanNum2L"));
		Assert.Equal("label quanNum1L: 6", Play.Show("label quanNum1L")); // next target: 2 stars at 6
		// At 60 s the race is still on; it ends within the next 30 s.
		Play.Do("wait 60");
		Assert.Equal(MatchState.MATCH_STATE_MATCH, Match.currentState);
		Play.Do("wait 30");
		// Five kills are short of the 6 for two stars, so the win gets one star.
		Won(1);
		// Both saved counters move: the cars broken and the kill races finished.
		Assert.Equal(5, PlayerPrefs.GetInt("finishBrokecarHistoryNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("finishKillHistoryNum"));
		Assert.Empty(World.Errors);

		Race(2);
		Pass(Me);
		Play.Do("wait 1"); // first: the AI cars are put ahead
		Pass(AIs[0], 0, 1, 2, 3, 4); // the player drops to second
		Play.Do("wait 3");
		Laps(Me, 1); // first again: put ahead once more, each at its offset from its checkpoint
		AIDriver rival = AIs[1].GetComponent<AIDriver>();
		Vector3 was = rival.transform.position;
		// Waits frame by frame, up to 30, until the rival's lap reaches the player's, keeping its
		// position from the frame before so the size of the jump can be checked.
		for (int frame = 0; frame < 30 && rival.curLap < MyCar.curLap; frame++)
		{
			was = rival.transform.position;
			Play.Do("wait 0.03");
		}
		Assert.True(rival.curLap >= MyCar.curLap);
		Assert.True(Vector3.Distance(was, rival.transform.position) < 2f); // the checkpoints all stand at the origin
		// With no kills this time, the clock runs out to a loss.
		Play.Do("wait 88");
		Lost();
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LapRaceCountsLapsAtTheGateAndALowPlaceLoses()
	{
		// The first place's win: ResultJobsTests.WonRacePaysTheLevelTableStarsCoinsAndBonusAndOpensTheNextChapter.
		Race(1);
		Assert.IsType<LapMatchController>(Match);
		// Checkpoints 0 to 9 passed without the gate leave the lap count at 0.
		Pass(Me, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
		Assert.Equal(0, MyCar.curLap);
		// Four AIs get a full lap and six checkpoints into the next, so they lead.
		foreach (GameObject ai in AIs.Take(4))
		{
			Pass(ai, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
			Pass(ai, 0, 1, 2, 3, 4, 5);
		}
		Pass(Me, 0, 1, 2);
		Play.Do("wait 0.5");
		Assert.Equal("label quanNum1L: 2", Play.Show("label quanNum1L"));
		// Three checkpoints into its lap, the player is behind those four: fifth of six.
		Assert.Equal("label rankNumL: 5/6", Play.Show("label rankNumL"));
		// Crossing the gate again ends the race in fifth place, a loss.
		Pass(Me);
		Play.Do("wait 4"); // the result a second after the finish, then a 2 s camera hold
		Lost();
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TimeRaceBeatsTheClockWithATimePickupAndAPaokuCrashFails()
	{
		Race(3);
		Assert.IsType<TimeMatchController>(Match);
		Pass(Me);
		Enter("time1", Me);
		Assert.Equal(130f, Match.ModelTimer); // 120 + 10
		// 123 s is past the base 120 but inside the 130.
		Play.Do("wait 123");
		// Only checkpoints 0, 5 and 9 are passed before the gate.
		Pass(Me, 0, 5, 9);
		Pass(Me);
		Play.Do("wait 1");
		Won(1); // past star1num 120 s, but inside the picked-up time
		Assert.Equal(1, PlayerPrefs.GetInt("finishTimeHistoryNum"));

		Race(4);
		Assert.IsType<PaokuMatchManager>(Match);
		Assert.True(AIs[0].transform.forward.z < 0); // nixing: the traffic comes the other way
		Pass(Me);
		Play.Do("wait 2");
		// One hit from oncoming traffic ends a paoku race as a loss.
		World.Trigger(AIs[0], Me);
		Play.Do("wait 1");
		Lost();
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void GoldRaceEndsAsAWinWithTheCoinsCollected()
	{
		Race(5); // its ticket: ShopJobsTests.GoldTicketIsBoughtThroughBillingAndSpentOnTheGoldLevel
		Assert.IsType<GoldController>(Match);
		// A gold race has no AI cars.
		Assert.Empty(AIs);
		Pass(Me);
		Enter("coin1", Me);
		Enter("coin1", Me); // hidden, its collider off: no contact
		Play.Do("wait 2.5");
		Enter("coin1", Me); // back after 2 s
		// Of the three contacts, two count: the second came while the coin was hidden.
		Assert.Equal(2, Match.recoinNum);
		Assert.Equal("label coinNumL: 2", Play.Show("label coinNumL"));
		Play.Do("wait 60");
		// When the clock runs out, the gold race ends as a three-star win.
		Won(3);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void EliminationKnocksOutTheLastCarEachRoundAndLosesWhenThePlayerIsLast()
	{
		Race(6);
		Assert.IsType<TaotaiController>(Match);
		// The player passes two checkpoints while no AI passes any before the first round ends.
		Pass(Me, 0, 1);
		GameObject last = AIs.Last();
		Play.Do("wait 21");
		// After 21 s the first round is over: the last AI car is gone from both lists and five
		// cars remain.
		Assert.Equal(5, Match.getPlayerCount());
		Assert.Equal(MatchState.MATCH_STATE_MATCH, Match.currentState);
		Assert.False(Match.matchInfos.Exists(m => m.gameObject == last) || AIs.Contains(last));
		Assert.Equal("label quanNum1L: 5", Play.Show("label quanNum1L"));
		Play.Do("wait 80"); // four more rounds: the player is the last car left
		Won(3);
		Assert.Equal(1, PlayerPrefs.GetInt("finishTaotaiHistoryNum"));

		Race(6);
		// Every AI passes two checkpoints and the player only one, so the player is last when the
		// round ends.
		Pass(Me, 0);
		foreach (GameObject ai in AIs)
			Pass(ai, 0, 1);
		Play.Do("wait 21");
		Lost();
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AddTimeStagesAddTheirSecondsAndTheThirdStageWins()
	{
		Race(7);
		Assert.IsType<AddTimeMatchController>(Match);
		// The first stage starts at 60 s; each gate crossed adds the next star number.
		Assert.Equal(60f, Match.ModelTimer);
		Pass(Me);
		Play.Do("wait 1");
		Assert.Equal(90f, Match.ModelTimer); // + star1num 30
		Pass(Me);
		Play.Do("wait 1");
		Assert.Equal(110f, Match.ModelTimer); // + star2num 20
		Assert.Equal("label ccarL: 2星目标 ", Play.Show("label ccarL"));
		Pass(Me);
		Play.Do("wait 1");
		// The third gate adds 10: 110 becomes 120.
		Assert.Equal(120f, Match.ModelTimer);
		Pass(Me);
		Play.Do("wait 1");
		// The next gate after the third stage ends the race as a three-star win.
		Won(3);

		Race(7);
		Pass(Me);
		Play.Do("wait 91"); // the first stage not passed in 60 + 30 s
		Lost();
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LadderChallengeIsRacedOnMap6AndAWinPaysAndKeepsTheBestRank()
	{
		Ladder("money=5000", "playerRank=300000");
		Assert.Contains("pvp(Clone)", Play.Show("pages:"));
		JinjibisaiUI ladder = (JinjibisaiUI)UIManager.GetInstance().getUI(PageType.pvp);
		Assert.Equal("Car3", ladder.jinjiroles[1].carnameL.text); // grade b car: the pvp page's B list, pvp 2 (cartype 4)
		Play.Do("click huanyipiBtn", "wait 1");
		Assert.Equal(4200, Config.belongs); // 5200 with the login bonus, refresh 1000
		// The next refresh is priced 1100, up from 1000.
		Assert.Equal("label jinbihuanL: 1100", Play.Show("label jinbihuanL"));
		// The opponent's rank is kept, since a win takes it over.
		int opponentRank = ladder.jinjiroles[1].pvpRank;

		Play.Do("click jinjiroles1/tiaozhanBtn", "wait 1");
		Play.Start();
		Assert.Equal("scene: map6", Play.Show("scene:"));
		Assert.IsType<PvpMatchControler>(Match);
		// A ladder race is the player against one opponent.
		Assert.Single(AIs);
		Assert.Equal(9, Config.tili);
		// The player passes three checkpoints and the gate after the opponent's one gate crossing,
		// and the race ends as a player win.
		Pass(Me, 0, 1, 2);
		Pass(AIs[0]);
		Pass(Me);
		Play.Do("wait 2");
		Assert.Contains("pvpvictory(Clone)", Play.Show("pages:"));
		Assert.Equal("label coinL: +5500(0%)", Play.Show("label coinL")); // grade b: 5000 + 10 %
		// 4200 + 5500 = 9700.
		Assert.Equal(9700, Config.belongs);
		Assert.Equal(opponentRank, Config.playerRank);
		Play.Do("click confirmBtn", "wait 3");
		Assert.Equal("pages: top(Clone), pvp(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LostLadderRaceOffersARevengeRematchForCoinsAndTheDefeatPagePaysFifty()
	{
		Ladder("money=4000");
		Config._levelsCfgs.GetCfg(Config.currLevel).saidao = 2; // the ladder still races its own track 1
		Play.Do("click jinjiroles2/tiaozhanBtn", "wait 1");
		Play.Start();
		Pass(Me);
		Pass(AIs[0]);
		// The opponent crosses the gate twice before the player does, so the player loses.
		Pass(AIs[0]);
		Play.Do("wait 1");
		Assert.Equal("pages: fuchou(Clone)", Play.Show("pages:"));
		Assert.Equal("label priceL: 3000", Play.Show("label priceL"));
		Play.Do("click fucouBtn", "wait 3");
		// 4000 saved plus 200 on entry, less the 3000 rematch, leaves 1200.
		Assert.Equal(1200, Config.belongs);
		Assert.Contains("readymatch(Clone)", Play.Show("pages:"));
		Play.Start();
		Assert.Equal("scene: map6", Play.Show("scene:"));
		Assert.IsType<PvpMatchControler>(Match);
		Pass(AIs[0]);
		Pass(AIs[0]);
		Play.Do("wait 1", "click fucouBtn", "wait 1");
		// The second loss leaves only 1200 coins, short of the 3000 rematch, so a tip page opens.
		Assert.StartsWith("pages: fuchou(Clone), tip2", Play.Show("pages:")); // too few coins
		int money = Config.belongs;
		Play.Do("click closeBtn", "wait 1");
		Assert.Equal("pages: pvpfail(Clone)", Play.Show("pages:"));
		// Closing the revenge page leads to the defeat page, which adds 50 coins.
		Assert.Equal(money + 50, Config.belongs);
		// Two starts, one stamina each.
		Assert.Equal(8, Config.tili);
		Play.Do("click selectBtn", "wait 3");
		Assert.Equal("pages: top(Clone), pvp(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TiltAndTouchSteerTheCarADriftEndsInABoostAndAIsDriveAndUseSkills()
	{
		// Seed 5 for these AI rolls.
		Race(1, 5);
		Car car = MyCar;
		Assert.Equal(InputType.Acceleration, car.curInputType); // steering by tilt unless set to touch
		Pass(Me);
		Play.Do("wait 4");
		Assert.Equal(40f, car.currentSpeed); // the upgrade's top speed
		Vector3 start = car.transform.position;
		Play.Do("axis tilt -0.5", "wait 1", "axis tilt 0");
		Assert.InRange(car.transform.eulerAngles.y, 270f, 330f); // turned left
		Assert.True(car.transform.position.x < start.x);
		car.curInputType = InputType.Touch;
		// A touch at three quarters of the screen width is on the right half; it is held for half
		// a second, then lifted.
		Input.SetTouches(new[] { new Touch { fingerId = 0, position = new Vector2(Screen.width * 0.75f, 10), phase = TouchPhase.Began } });
		float yaw = car.transform.eulerAngles.y;
		Play.Do("wait 0.5");
		Input.SetTouches(null);
		Assert.True(car.transform.eulerAngles.y > yaw + 10f); // right half of the screen: right

		// The drift zone starts a drift; when the drift ends, an N2O boost pushes the speed past
		// the top speed.
		Enter("piaoyi1", Me);
		Play.Do("wait 1");
		Assert.True(car.m_Drift);
		Play.Do("wait 2.5");
		Assert.False(car.m_Drift);
		Assert.True(car.isUsingN2O);
		Assert.True(car.currentSpeed > car.maxSpeed);

		AIDriver[] drivers = AIs.Select(a => a.GetComponent<AIDriver>()).ToArray();
		Assert.Equal(new[] { 40f, 43f, 46f }, drivers.Take(3).Select(d => d.currentSpeed)); // aicars 1-3 top speeds
		Pass(Me, 0, 1, 2);
		Play.Do("wait 6");
		Assert.True(drivers[4].maxSpeed > 62f); // aicars 5 catches up: 52 x 1.2 when behind
		bool boosted = false, thunder = false;
		// Polls for up to 10 s in half-second steps, until both an AI boost and a thunder missile
		// have been seen.
		for (int i = 0; i < 20 && !(boosted && thunder); i++)
		{
			Play.Do("wait 0.5");
			boosted |= drivers[3].isUsingN2O || drivers[4].isUsingN2O;
			thunder |= Object.FindObjectsOfType(typeof(DualMissileCrtl)).Length > 0;
		}
		Assert.True(boosted);
		Assert.True(thunder);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void HudItemsUseTheirStocksWithCooldownsAndTheShieldBouncesAnAICar()
	{
		Play.Boot();
		// Two nitros, one shield and one thunder are in stock before the race.
		Config.currItem1 = 2;
		Config.currItem2 = 1;
		Config.currItem3 = 1;
		Play.Race(1);
		Pass(Me);
		Car car = MyCar;
		Play.Do("click skill1Btn");
		Assert.True(car.isUsingN2O);
		Assert.Equal(1, Config.currItem1);
		Assert.Equal("label item1L: 1", Play.Show("label item1L"));
		Assert.Equal("disabled: skill1Btn", Play.Do("click skill1Btn").Trim()); // cooling down
		// After the 4 s wait the second nitro can be used, which leaves "+".
		Play.Do("wait 4", "click skill1Btn");
		Assert.Equal(0, Config.currItem1);
		Assert.Equal("label item1L: +", Play.Show("label item1L"));

		SkillManager.createSkill(SkillType.Shield, AIs[2].GetComponent<AIDriver>()); // an AI car's shield first
		Play.Do("wait 0.1", "click skill2Btn");
		Assert.True(car.isShield);
		AIDriver ai = AIs[0].GetComponent<AIDriver>();
		// An AI car touching the player's shield stops dead and switches to avoiding the player.
		Enter("Player(Clone)/SK_Shield(Clone)", ai.gameObject);
		Assert.Equal(0f, ai.currentSpeed);
		Assert.Equal(AIState.avoidPlayer, ai.aiState);
		Play.Do("wait 30.5"); // the shield level's time
		Assert.False(car.isShield);

		Play.Do("click skill3Btn", "wait 0.2");
		Assert.Equal(0, Config.currItem3);
		Assert.NotEmpty(Object.FindObjectsOfType(typeof(DualMissileCrtl)));
		AIDriver hit = AIs[1].GetComponent<AIDriver>();
		float before = hit.currentSpeed;
		ThunderReaches(hit.gameObject); // slowed, the missile spent
		Play.Do("wait 0.1");
		Assert.True(hit.isBeHitBySpeed);
		Assert.True(hit.currentSpeed < before);
		// The player's missile is gone after the hit.
		Assert.DoesNotContain(Object.FindObjectsOfType(typeof(DualMissileCrtl)).Cast<DualMissileCrtl>(), m => m.sourceCar is Car);
		// With no thunder left, the button opens the item shop instead.
		Play.Do("wait 4", "click skill3Btn", "wait 0.5");
		Assert.Contains("daoju(Clone)", Play.Show("pages:")); // none left: the shop

		SkillManager.createSkill(SkillType.Misslile, ai, null); // as the tutorial's AI attack: no target
		Play.Do("wait 0.1");
		// The AI's untargeted missile still slows the player when its trigger fires.
		World.Trigger(((Missle)Object.FindObjectsOfType(typeof(Missle))[0]).gameObject, Me);
		Assert.True(car.isBeHitBySpeed);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TrackPickupsPadsBucketsAndTheLevelsTreasure()
	{
		Race(1);
		Pass(Me);
		Car car = MyCar;
		Assert.NotNull(World.Find("baowu/item_map1_1_1")); // this level's treasure (itemId 1); another one goes
		Assert.Null(World.Find("baowu/item_map1_1_2"));

		Random.seed = 1; // the card's roll: 1, the speed-up
		Enter("card1", Me);
		Assert.Equal(1, Config.currItem1);
		Assert.Equal("label item1L: 1", Play.Show("label item1L"));
		// The card's effect object is hidden after the pickup and back within 2.5 s.
		Assert.Null(World.Find("card1/f_dj01"));
		Play.Do("wait 2.5");
		Assert.NotNull(World.Find("card1/f_dj01"));

		Enter("speedboard1", Me);
		Play.Do("wait 0.5");
		Assert.True(car.isUsingN2O);
		// The speed board is counted in the saved history.
		Assert.Equal(1, Config.finishSpeedBoardHistoryNum);
		Play.Do("wait 3");
		Enter("jumpboard1", Me); // the jump pad: up, then down to the ground
		Play.Do("wait 0.2");
		Assert.True(car.transform.position.y > 0f);
		// Until waits for the jump to end; the car lands at height 0.
		Until(() => !car.isYunSu);
		Assert.Equal(0f, car.transform.position.y);

		// The first bomb stops the car; the second, hit at speed, cuts the speed to 80 %.
		Enter("bomb1", Me);
		Assert.Equal(0f, car.currentSpeed);
		Play.Do("wait 2");
		float speed = car.currentSpeed;
		Enter("bomb2", Me);
		Assert.Equal(speed * 0.8f, car.currentSpeed, 3);
		Play.Do("wait 0.1");
		// Both bombs are removed once they have gone off.
		Assert.Null(World.Find("bomb1"));
		Assert.Null(World.Find("bomb2"));
		Assert.Empty(World.Errors);
	}
}
