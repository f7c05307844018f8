/*
 * Plays whole races from a boot through the Play helpers. Race enters a level directly, and Enter
 * and Pass fire named trigger objects in place of physics. Laps runs the gate and all ten
 * checkpoints for each lap, so the finish order is decided by which car runs its laps first. After
 * each race the tests read the victory, fail, test-drive and results pages and check coins, stars,
 * unlocked cars and progress on ConfigManager and PlayerPrefs. Some tests edit level and
 * achievement configs in memory after booting, so that the payouts and ids are known.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Race results and rewards, test drives and the tutorial, played from the start.</summary>
public class ResultJobsTests
{
	[Fact]
	public void FirstStartPlaysTheTutorialStepByStepBackToTheCarPortOnlyOnce()
	{
		Play.Boot();
		// One and a half seconds into the guide race a tap is sent, and the race scene map1 should
		// be loaded by then.
		Play.Do("click startBtn", "wait 1.5", "key Mouse0");
		Assert.Equal("map1", Application.loadedLevelName);
		NewMatchUI hud = (NewMatchUI)UIManager.GetInstance().getUI(PageType.match);
		GameObject[] hints = { hud.y2, hud.y3, hud.y4 };
		string[] buttons = { "skill3Btn", "skill2Btn", "skill1Btn" };
		string[] stock = { "item3L", "item2L", "item1L" };
		// Each step polls for up to fifteen seconds until time is frozen, then requires that only
		// that step's hint is active among the four; y1 is never the one shown.
		for (int step = 0; step < 3; step++)
		{
			// The step's hint shows and the race stands still until its button is pressed.
			Play.Until(() => Time.timeScale == 0f, 15);
			Assert.Equal(new[] { hud.y1, hud.y2, hud.y3, hud.y4 }.Select(y => y == hints[step]), new[] { hud.y1, hud.y2, hud.y3, hud.y4 }.Select(y => y.activeSelf));
			// The steps press the skill buttons in reverse order, 3 then 2 then 1, and each uses
			// one from its own item stock.
			Play.Do("click " + buttons[step]);
			Assert.False(hints[step].activeSelf);
			Assert.Equal(1f, Time.timeScale);
			// The first start gave 5 of each; the step used one.
			Assert.Equal("label " + stock[step] + ": 4", Play.Show("label " + stock[step]));
		}
		Play.Until(() => Play.Show("label tipL").Contains("教程结束"), 15);
		Play.Until(() => Application.loadedLevelName == "cheku", 15);
		Play.Do("wait 2");
		Assert.Contains("carport(Clone)", Play.Show("pages:"));
		// Index 2 is the same value Returning saves to mark the tutorial done.
		Assert.Equal(2, Config.newHandTaskIndex);
		Assert.Empty(World.Errors);

		// After the restart, start goes straight to the car port and item 1 stays at 4, so the
		// tutorial neither repeats nor refills.
		Play.Restart();
		Play.Do("click startBtn", "wait 3");
		Assert.Equal("cheku", Application.loadedLevelName);
		Assert.Equal(4, Config.currItem1);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void WonRacePaysTheLevelTableStarsCoinsAndBonusAndOpensTheNextChapter()
	{
		Play.Boot();
		PlayerPrefs.SetInt("finishlevel", 4);
		foreach (int level in new[] { 2, 3, 4 })
			PlayerPrefs.SetInt("star_" + level, 3);
		// Level 1's three-star money and coin bonus percent are set to 700 and 10, so the payout
		// below is known.
		LevelConfig cfg = Config._levelsCfgs.GetCfg(1);
		cfg.money3 = 700;
		cfg.coinAdd = 10;
		Play.Race(1);
		// Both touches of coin1, three seconds apart, should count: the results show two match
		// coins.
		Enter("coin1", Me);
		Play.Do("wait 3");
		Enter("coin1", Me);
		Laps(Me, 2);
		Play.Do("wait 5");
		Assert.Equal(3, Match._rankIndex);
		Assert.Equal("pages: victory(Clone)", Play.Show("pages:"));
		Assert.Equal("label slL: 第一名", Play.Show("label slL"));

		Play.Do("click backbtn", "wait 1");
		Assert.Equal("pages: jiesuan(Clone)", Play.Show("pages:"));
		Assert.Contains("label starMoneyL: 700", Play.Show("label starMoneyL"));
		Assert.Contains("label matchCoinL: 2", Play.Show("label matchCoinL"));
		// (700 stars + 2 coins) + 10 %.
		Assert.Contains("label jinbiL: 772", Play.Show("label jinbiL"));
		// 700 plus 2 is 702, and 10 % more is 772.2; the balance holds 772, so the fraction is
		// dropped.
		Assert.Equal(772, Config.belongs);
		Assert.Equal(3, Config.getPrefsLevelStar(1));
		Assert.Equal(4, Config.finishlevel); // only raised: a replayed level keeps the furthest
		// Twelve stars is three each for levels 1 to 4.
		Assert.Equal(12, Config.getHistoryStarCount()); // chapter 2 asks for 9
		Assert.Equal(7, Config.currLevel); // its first level
		Assert.Equal(1, PlayerPrefs.GetInt("IsNextPageOpened"));
		Assert.Equal(1, Config.finishLapHistoryNum);

		Play.Do("click backBtn", "wait 3");
		Assert.Equal("cheku", Application.loadedLevelName);
		Assert.Contains("carport(Clone)", Play.Show("pages:"));
		// Paging right shows chapter 2's title with no unlock prompt, because the star count
		// already opened it.
		Play.Do("click pveBtn", "wait 1", "click rightBtn", "wait 1");
		Assert.Equal("第2章", (UIManager.GetInstance().getUI(PageType.level) as NewLevelUI).zhangName.text);
		Assert.DoesNotContain("jiesuozhangjie", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void WorseResultsKeepTheBestStarsAndALossWithNoOfferGoesToResultsUnpaidByStars()
	{
		Play.Boot();
		PlayerPrefs.SetInt("star_1", 3);
		PlayerPrefs.SetInt("finishlevel", 1);
		Play.Race(1);
		Laps(AIs[0], 2); // a rival ahead all the way
		Laps(Me, 2);
		Play.Do("wait 5");
		Assert.Equal("label slL: 第二名", Play.Show("label slL"));
		Play.Do("click backbtn", "wait 1");
		// Second place on a level that already has three stars pays 300 by stars and keeps the
		// saved three stars.
		Assert.Contains("label starMoneyL: 300", Play.Show("label starMoneyL"));
		Assert.Equal(3, Config.getPrefsLevelStar(1));
		Assert.Equal(300, Config.belongs);

		// Every car the lost race could offer is owned: no test drive, the fail page leads to the results.
		foreach (int car in new[] { 3, 5, 7, 9 })
			Config.setUnlockCar(car);
		// Next from the results goes back to the level page.
		Play.Do("click nextBtn", "wait 3");
		Assert.Contains("level(Clone)", Play.Show("pages:"));
		// The player passes only the start gate, and 135 seconds without a finish end in the fail
		// page.
		Play.Race(3);
		Pass(Me);
		Play.Do("wait 135");
		Assert.Equal("pages: fail(Clone)", Play.Show("pages:"));
		// With every offered car already owned, no test-drive object exists.
		Assert.Null(GameObject.Find("shijiaObj"));
		Play.Do("click backBtn", "wait 1");
		// After this loss the results offer upgrade and replay, pay 150 by stars (300 becomes
		// 450), and save no stars or progress for level 3.
		Assert.Contains("label backL: 强化", Play.Show("label backL"));
		Assert.Contains("label nextL: 重玩", Play.Show("label nextL"));
		Assert.Contains("label starMoneyL: 150", Play.Show("label starMoneyL"));
		Assert.Equal(450, Config.belongs);
		Assert.Equal(0, Config.getPrefsLevelStar(3));
		Assert.Equal(3, Config.currLevel);
		Assert.Equal(1, Config.finishlevel);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LostRaceOffersATestDriveInTheOfferedCarAndItsWinOffersABuyThroughBilling()
	{
		Play.Boot();
		Play.Race(3);
		Pass(Me);
		Play.Do("wait 135");
		Assert.Equal("pages: fail(Clone)", Play.Show("pages:"));
		// On a fresh save the fail page offers a test drive in car 3.
		Assert.Contains("label shijiaL: Car3", Play.Show("label shijiaL"));

		// Here backBtn starts the test drive: the player's car carries the car03 model, the test
		// car id is 3 and the test-drive count is one.
		Play.Do("click backBtn", "wait 2", "key Mouse0", "wait 4");
		Assert.Equal(3, Player.GetInstance().UserMod.equipParts.testCarID);
		Assert.NotNull(Me.transform.Find("car03(Clone)"));
		Assert.Equal(1, Config.shijiaNum);
		Laps(Me, 2);
		Play.Do("wait 5");
		// Winning the test drive opens the buy page over the victory page.
		Assert.Equal("pages: victory(Clone), shijia1(Clone)", Play.Show("pages:"));

		// With BillingPaid false, the buy sends order 10011, fails, and leaves car 2 locked.
		Play.Do("click closeBtn", "click buyBtn");
		Assert.Equal("10011", AndroidJavaObject.LastOrder);
		Assert.Contains("支付失败", Play.Show("label"));
		Assert.False(Config.isExistUnLockCar(2));
		int money = Config.belongs;

		AndroidJavaObject.BillingPaid = true; // each test starts unpaid again
		Play.Do("click buyBtn");
		Assert.Contains("购买成功", Play.Show("label"));
		Assert.True(Config.isExistUnLockCar(2));
		// The paid buy unlocks car 2, adds 2000 coins and sets item 1 to 2.
		Assert.Equal(money + 2000, Config.belongs);
		Assert.Equal(2, Config.currItem1);

		Play.Do("click confirmBtn", "wait 1");
		Assert.Equal("pages: jiesuan(Clone)", Play.Show("pages:"));
		Assert.Contains("label nextL: 下一关", Play.Show("label nextL"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AShortAchievementIdPopsNoOtherPageAndItsClaimLeavesTheOthersUnclaimed()
	{
		Play.Returning();
		// Achievements 218 and 212 are renumbered in memory so that their ids sit inside other
		// ids. The sign-in still saves only 3_0 and opens no libao page, which shows that ids are
		// matched whole.
		CjConfig signIn = Config._cjsCfgs.GetCfg(218), spend = Config._cjsCfgs.GetCfg(212);
		signIn.ID = 3; // in the libao page's trigger "103", and the end of 13
		spend.ID = 13;
		Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 1");
		Assert.Equal("3_0,", PlayerPrefs.GetString("historyChengjiu"));
		Assert.DoesNotContain("libao", Play.Show("pages:"));
		// Finishing 13 appends 13_0, and claiming 3 changes only its own entry to 3_1.
		Config.setFinishHistoryChengjiu(spend);
		Config.setFinishHistoryChengjiu(signIn, 1); // its claim
		Assert.Equal("3_1,13_0,", PlayerPrefs.GetString("historyChengjiu"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ResetSaveClearsTheCheckInTotalCarsAndFinishedLevels()
	{
		Play.CarPort("finishlevel=5"); // the sign-in counts one check-in
		Config.setUnlockCar(2);
		// resetAll must clear the check-in count, the unlocked car 2 and the pass-level progress
		// that finishlevel=5 fed.
		Config.resetAll();
		Assert.Equal(0, Config.historyQiandaoChengjiu);
		Assert.False(Config.isExistUnLockCar(2));
		Assert.Equal(0, Config.achievementValue(2, 15)); // the "pass level N" progress
		Assert.Empty(World.Errors);
	}
}
