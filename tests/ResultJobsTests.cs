using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Race results and rewards, test drives and the tutorial, played from the start.</summary>
public class ResultJobsTests
{
	static ConfigManager Cm { get { return ConfigManager.GetInstance(); } }
	static GameObject PlayerCar { get { return GameObject.Find("Player(Clone)"); } }
	static GameObject FirstAI { get { return GameObject.FindGameObjectsWithTag("AI").First(a => a.transform.parent == null); } }

	/// <summary>The race preparation page's entry; a tap skips the intro, then the countdown runs.</summary>
	static void Race(int level)
	{
		GameFacadeManager.Instance.enterMatch(level, 0);
		Play.Do("wait 2", "key Mouse0", "wait 4");
		World.Trigger(GameObject.Find("Lap"), PlayerCar);
	}

	/// <summary>Drives the laps through every gate; a rival given here passes each gate just ahead of the player.</summary>
	static void DriveLaps(int laps, GameObject rival = null)
	{
		if (rival != null)
			World.Trigger(GameObject.Find("Lap"), rival);
		for (int lap = 0; lap < laps; lap++)
		{
			for (int i = 0; i < 10; i++)
			{
				if (rival != null)
					World.Trigger(GameObject.Find("track_trigger_" + i), rival);
				World.Trigger(GameObject.Find("track_trigger_" + i), PlayerCar);
				Play.Do("wait 0.3");
			}
			if (rival != null)
				World.Trigger(GameObject.Find("Lap"), rival);
			World.Trigger(GameObject.Find("Lap"), PlayerCar);
		}
		Play.Do("wait 5");
	}

	static void WaitUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.5f)
			Play.Do("wait 0.5");
		Assert.True(done());
	}

	[Fact]
	public void FirstStartPlaysTheTutorialStepByStepBackToTheCarPortOnlyOnce()
	{
		Play.Boot();
		Play.Do("click startBtn", "wait 1.5", "key Mouse0");
		Assert.Equal("map1", Application.loadedLevelName);
		NewMatchUI hud = (NewMatchUI)UIManager.GetInstance().getUI(PageType.match);
		GameObject[] hints = { hud.y2, hud.y3, hud.y4 };
		string[] buttons = { "skill3Btn", "skill2Btn", "skill1Btn" };
		string[] stock = { "item3L", "item2L", "item1L" };
		for (int step = 0; step < 3; step++)
		{
			// The step's hint shows and the race stands still until its button is pressed.
			WaitUntil(() => Time.timeScale == 0f, 15);
			Assert.Equal(new[] { hud.y1, hud.y2, hud.y3, hud.y4 }.Select(y => y == hints[step]), new[] { hud.y1, hud.y2, hud.y3, hud.y4 }.Select(y => y.activeSelf));
			Play.Do("click " + buttons[step]);
			Assert.False(hints[step].activeSelf);
			Assert.Equal(1f, Time.timeScale);
			// The first start gave 5 of each; the step used one.
			Assert.Equal("label " + stock[step] + ": 4", Play.Show("label " + stock[step]));
		}
		WaitUntil(() => Play.Show("label tipL").Contains("教程结束"), 15);
		WaitUntil(() => Application.loadedLevelName == "cheku", 15);
		Play.Do("wait 2");
		Assert.Contains("carport(Clone)", Play.Show("pages:"));
		Assert.Equal(2, Cm.newHandTaskIndex);
		Assert.Empty(World.Errors);

		Play.Restart();
		Play.Do("click startBtn", "wait 3");
		Assert.Equal("cheku", Application.loadedLevelName);
		Assert.Equal(4, Cm.currItem1);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void WonRacePaysTheLevelTableStarsCoinsAndBonusAndOpensTheNextLevel()
	{
		Play.Boot();
		LevelConfig cfg = Cm._levelsCfgs.GetCfg(1);
		cfg.money3 = 700;
		cfg.coinAdd = 10;
		Race(1);
		World.Trigger(GameObject.Find("coin1"), PlayerCar);
		Play.Do("wait 3");
		World.Trigger(GameObject.Find("coin1"), PlayerCar);
		DriveLaps(2);
		Assert.Equal("pages: victory(Clone)", Play.Show("pages:"));
		Assert.Equal("label slL: 第一名", Play.Show("label slL"));

		Play.Do("click backbtn", "wait 1");
		Assert.Equal("pages: jiesuan(Clone)", Play.Show("pages:"));
		Assert.Contains("label starMoneyL: 700", Play.Show("label starMoneyL"));
		Assert.Contains("label matchCoinL: 2", Play.Show("label matchCoinL"));
		// (700 stars + 2 coins) + 10 %.
		Assert.Contains("label jinbiL: 772", Play.Show("label jinbiL"));
		Assert.Equal(772, Cm.belongs);
		Assert.Equal(3, Cm.getPrefsLevelStar(1));
		Assert.Equal(1, Cm.finishlevel);
		Assert.Equal(2, Cm.currLevel);
		Assert.Equal(1, Cm.finishLapHistoryNum);

		Play.Do("click backBtn", "wait 3");
		Assert.Equal("cheku", Application.loadedLevelName);
		Assert.Contains("carport(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void WorseResultsKeepTheBestStarsAndALossWithNoOfferGoesToResultsUnpaidByStars()
	{
		Play.Boot();
		PlayerPrefs.SetInt("star_1", 3);
		PlayerPrefs.SetInt("finishlevel", 1);
		Race(1);
		DriveLaps(2, FirstAI);
		Assert.Equal("label slL: 第二名", Play.Show("label slL"));
		Play.Do("click backbtn", "wait 1");
		Assert.Contains("label starMoneyL: 300", Play.Show("label starMoneyL"));
		Assert.Equal(3, Cm.getPrefsLevelStar(1));
		Assert.Equal(300, Cm.belongs);

		// Every car the lost race could offer is owned: no test drive, the fail page leads to the results.
		foreach (int car in new[] { 3, 5, 7, 9 })
			Cm.setUnlockCar(car);
		Play.Do("click nextBtn", "wait 3");
		Assert.Contains("level(Clone)", Play.Show("pages:"));
		Race(3);
		Play.Do("wait 135");
		Assert.Equal("pages: fail(Clone)", Play.Show("pages:"));
		Assert.Null(GameObject.Find("shijiaObj"));
		Play.Do("click backBtn", "wait 1");
		Assert.Contains("label backL: 强化", Play.Show("label backL"));
		Assert.Contains("label nextL: 重玩", Play.Show("label nextL"));
		Assert.Contains("label starMoneyL: 150", Play.Show("label starMoneyL"));
		Assert.Equal(450, Cm.belongs);
		Assert.Equal(0, Cm.getPrefsLevelStar(3));
		Assert.Equal(3, Cm.currLevel);
		Assert.Equal(1, Cm.finishlevel);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LostRaceOffersATestDriveInTheOfferedCarAndItsWinOffersABuyThroughBilling()
	{
		Play.Boot();
		Race(3);
		Play.Do("wait 135");
		Assert.Equal("pages: fail(Clone)", Play.Show("pages:"));
		Assert.Contains("label shijiaL: Car3", Play.Show("label shijiaL"));

		Play.Do("click backBtn", "wait 2", "key Mouse0", "wait 4");
		Assert.Equal(3, Player.GetInstance().UserMod.equipParts.testCarID);
		Assert.NotNull(PlayerCar.transform.Find("car03(Clone)"));
		Assert.Equal(1, Cm.shijiaNum);
		World.Trigger(GameObject.Find("Lap"), PlayerCar);
		DriveLaps(2);
		Assert.Equal("pages: victory(Clone), shijia1(Clone)", Play.Show("pages:"));

		Play.Do("click closeBtn", "click buyBtn");
		Assert.Equal("10011", AndroidJavaObject.LastOrder);
		Assert.Contains("支付失败", Play.Show("label"));
		Assert.False(Cm.isExistUnLockCar(2));
		int money = Cm.belongs;

		try
		{
			AndroidJavaObject.BillingPaid = true;
			Play.Do("click buyBtn");
		}
		finally
		{
			AndroidJavaObject.BillingPaid = false;
		}
		Assert.Contains("购买成功", Play.Show("label"));
		Assert.True(Cm.isExistUnLockCar(2));
		Assert.Equal(money + 2000, Cm.belongs);
		Assert.Equal(2, Cm.currItem1);

		Play.Do("click confirmBtn", "wait 1");
		Assert.Equal("pages: jiesuan(Clone)", Play.Show("pages:"));
		Assert.Contains("label nextL: 下一关", Play.Show("label nextL"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LostLadderRaceEndsOnTheDefeatPageWhichPaysFiftyAndLeadsBackToTheLadder()
	{
		Play.Boot();
		PlayerPrefs.SetInt("firstEnterGame", 1);
		PlayerPrefs.SetInt("newHandTaskIndex", 2);
		Play.Restart();
		GameFacadeManager.Instance.username = "Kart_7";
		Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 1", "click pvpBtn", "wait 1", "click jinjiroles2/tiaozhanBtn", "wait 1",
			"click startBtn", "wait 3", "key Mouse0", "wait 4");
		World.Trigger(GameObject.Find("Lap"), PlayerCar);
		World.Trigger(GameObject.Find("Lap"), FirstAI);
		World.Trigger(GameObject.Find("Lap"), FirstAI);
		Play.Do("wait 1");
		int money = Cm.belongs;
		Play.Do("click closeBtn", "wait 1");
		Assert.Equal("pages: pvpfail(Clone)", Play.Show("pages:"));
		Assert.Equal(money + 50, Cm.belongs);
		Play.Do("click selectBtn", "wait 3");
		Assert.Equal("pages: top(Clone), pvp(Clone)", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}
}
