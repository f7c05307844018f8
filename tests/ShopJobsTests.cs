/*
 * Xunit tests drive the game through Play's command strings (clicks, waits, and "label", "pages:"
 * and "buttons:" queries), then check Config values, UI objects and World.Errors. Pay clears
 * AndroidJavaObject.LastOrder before clicking, so each call reports the order that click alone
 * sent to billing. Billing fails until a test sets AndroidJavaObject.BillingPaid, so each test
 * checks the unpaid path before the paid one. Each test starts from Play.CarPort, and every test
 * ends by asserting that no errors were logged.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ShopJobsTests
{
	// Clicks and returns the order number billing was called with.
	static string Pay(string button)
	{
		// Clearing first means a click that never reaches billing returns null rather than an
		// order left over from an earlier click.
		AndroidJavaObject.LastOrder = null;
		Play.Do("click " + button);
		return AndroidJavaObject.LastOrder;
	}

	static string Tip()
	{
		// Tips such as payment or coin failures are read from the nameL label.
		return Play.Show("label nameL:");
	}

	static int Stars(UICarPort port)
	{
		// Only active star objects count, so a car at level n shows n stars.
		return port.starArr.Count(s => s.activeSelf);
	}

	[Fact]
	public void CarPortBrowseBuyForCoinsUpgradeAndSelect()
	{
		// The money=20000 option gives enough coins for the purchase and all three upgrades.
		Play.CarPort("money=20000");
		UICarPort port = UICarPort.Instance;
		int coins = Config.belongs;
		// Two right-arrow clicks move from the starting car to Car2, the index 2 used by the
		// config lookups below.
		Play.Do("click rightArrowBtn", "click rightArrowBtn");
		Assert.Equal("label carname: Car2", Play.Show("label carname:"));
		// The label shows the level-0 speed times 8, followed by KMH.
		Assert.Equal("label speedL: " + Config._qianghuaCfgs.GetCfg(2, 0).speed * 8 + " KMH", Play.Show("label speedL:"));
		int price = Config._qianghuaCfgs.GetCfg(2, 0).money;
		Assert.Equal("label qianghuaBtnL: " + price, Play.Show("label qianghuaBtnL:"));
		// A locked coin car shows the lock and coin sprites but not the money sprite.
		Assert.True(port.lockSp.activeSelf && port.coinSp.activeSelf && !port.rmbSp.activeSelf);

		// On a locked car, pve opens the buy tip and takes no coins until confirm.
		Play.Do("click pveBtn");
		Assert.Contains("goumaitip(Clone)", Play.Show("pages:"));
		Assert.Equal(coins, Config.belongs);
		Play.Do("click goumaitip(Clone)/confirmBtn", "wait 1");
		Assert.Equal(coins - price, Config.belongs);
		Assert.True(Config.isExistUnLockCar(2));
		Assert.Equal(0, Stars(port));

		// Each upgrade costs the config money of the level it reaches, so level 1 charges
		// GetCfg(2, 1).money, and both achievement counters follow the level.
		for (int level = 1; level <= 3; level++)
		{
			coins = Config.belongs;
			Play.Do("click qianghuaBtn");
			Assert.Equal(coins - Config._qianghuaCfgs.GetCfg(2, level).money, Config.belongs);
			Assert.Equal(level, Config.getCarLevel(2));
			Assert.Equal(level, Stars(port));
			Assert.Equal(level, Config.historystrongCarChengjiu);
			Assert.Equal(level, Config.daystrongCarChengjiu);
		}
		coins = Config.belongs;
		// After level 3 the button is disabled, so Do reports it instead of clicking and no coins
		// move.
		Assert.Equal("disabled: qianghuaBtn", Play.Do("click qianghuaBtn").Trim());
		Assert.Equal(coins, Config.belongs);

		// Once the car is owned, pve goes to level select without charging and saves cartype 2.
		Play.Do("click pveBtn", "wait 1");
		Assert.Equal(coins, Config.belongs);
		Assert.Equal(GameState.LevelUI, GameFacadeManager.Instance.nowState);
		Assert.Contains("level(Clone)", Play.Show("pages:"));
		Assert.Equal(2, PlayerPrefs.GetInt("cartype"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void CarPortTopUpAndMoneyCarGoToBillingAndGrantOnlyWhenPaid()
	{
		Play.CarPort();
		UICarPort port = UICarPort.Instance;
		int coins = Config.belongs;
		Play.Do("click rightArrowBtn", "click pveBtn");
		// The shortfall is car 1's level-0 price minus the starting coins, the amount the jinbibzL
		// label must show.
		int shortfall = Config._qianghuaCfgs.GetCfg(1, 0).money - coins;
		Assert.Equal("label jinbibzL: " + shortfall, Play.Show("label jinbibzL:"));
		Assert.Equal("10001", Pay("goumaidef(Clone)/confirmBtn")); // the 2-yuan pack covers the shortfall
		Assert.Contains("支付失败", Tip());
		Assert.Equal(coins, Config.belongs);
		Assert.False(Config.isExistUnLockCar(1));

		// Two left clicks from car 1 wrap to car 9, which is sold only for money.
		Play.Do("click leftArrowBtn", "click leftArrowBtn");
		Assert.Equal(9, port.idx);
		Assert.True(port.rmbSp.activeSelf);
		Play.Do("click pveBtn");
		Assert.Equal("10008", Pay("goumaiRMBcar(Clone)/confirmBtn"));
		Assert.Contains("支付失败", Tip());
		Assert.False(Config.isExistUnLockCar(9));
		Assert.Equal(coins, Config.belongs);
		AndroidJavaObject.BillingPaid = true; // each test starts unpaid again (Play.Boot)
		Play.Do("click pveBtn");
		Assert.Equal("10008", Pay("goumaiRMBcar(Clone)/confirmBtn"));
		Assert.True(Config.isExistUnLockCar(9));
		Assert.Equal(coins, Config.belongs); // paid with money, no coins taken
		Assert.False(port.rmbSp.activeSelf);

		// Two right clicks from car 9 wrap past car 0 back to car 1, which is still locked.
		Play.Do("click rightArrowBtn", "click rightArrowBtn", "click pveBtn");
		Assert.Equal("10001", Pay("goumaidef(Clone)/confirmBtn"));
		Assert.Equal(coins + 2000, Config.belongs); // the top-up buys coins, not the car
		Assert.False(Config.isExistUnLockCar(1));
		Assert.Empty(World.Errors);
	}

	// Makes every draw land on one slot (weights are out of 100), before the treasure page reads them.
	static void RigTreasure(int slot)
	{
		// Builds 16 comma-separated weights; for slot 12 that is twelve zeros, then 100, then
		// three zeros.
		Config._pagesCfgs.GetCfg("treasure").czpeizhi = string.Join(",", Enumerable.Range(0, 16).Select(i => i == slot ? "100" : "0"));
	}

	[Fact]
	public void TreasureOneDrawPaysTheSlotAndTooFewCoinsDrawNothing()
	{
		Play.CarPort();
		RigTreasure(12); // coins 800 by the slot's config
		int coins = Config.belongs;
		// The starting coins are too few for one draw, so the coin-shortage tip appears.
		Play.Do("click choujiangBtn", "wait 1", "click oneBtn");
		Assert.Contains("金币不足", Tip());
		// Waiting 15 gives any spin time to finish, which shows that nothing was charged.
		Play.Do("wait 15");
		Assert.Equal(coins, Config.belongs);
		Play.Do("click mutibtn");
		Assert.Contains("goumaidef(Clone)", Play.Show("pages:"));
		// Ten draws cost 9000, so the label shows 9000 minus the current coins.
		Assert.Equal("label jinbibzL: " + (9000 - coins), Play.Show("label jinbibzL:"));
		Assert.Equal("10004", Pay("goumaidef(Clone)/confirmBtn")); // 10 yuan, 10000 coins
		Assert.Contains("支付失败", Tip());
		Assert.Equal(coins, Config.belongs);

		Config.belongs = 1000 - coins;
		Play.Do("click oneBtn", "wait 15");
		// Ending at exactly 800 ties the result to slot 12's coin prize.
		Assert.Equal(800, Config.belongs);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TreasureTenDrawsPayFixedPrizesAndSkipPaysTheRestByConfig()
	{
		Play.CarPort("money=20000");
		RigTreasure(15); // ten draws pay the last slot (its spins wrap) as 3 thunder; its config (and so the skip) says 1000 coins
		int coins = Config.belongs;
		int thunder = Config.currItem3;
		// A 120-tick wait lets all ten spins finish before the totals are checked.
		Play.Do("click choujiangBtn", "wait 1", "click mutibtn", "wait 120");
		Assert.Equal(coins - 9000, Config.belongs);
		Assert.Equal(thunder + 30, Config.currItem3);

		Play.Do("click mutibtn", "wait 20", "click jumpBtn", "wait 1");
		Assert.Contains("jump(Clone)", Play.Show("pages:"));
		// startIndex is taken as the number of draws already made when the skip page opened.
		int done = (UIManager.GetInstance().getUI(PageType.jump) as LianxuChoujiang).startIndex;
		Assert.InRange(done, 1, 9);
		Play.Do("click jump(Clone)/confirmBtn", "wait 20");
		// For example, with done = 4 the two rounds cost 18000 and the six skipped draws add 6000,
		// so coins end 12000 lower.
		Assert.Equal(coins - 18000 + 1000 * (10 - done), Config.belongs);
		// The first round gives 30 thunder, and the second gives 3 per draw actually spun.
		Assert.Equal(thunder + 30 + 3 * done, Config.currItem3);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void ShopAndGiftPacksGoToBillingAndCreditOnlyWhenPaid()
	{
		Play.CarPort();
		int coins = Config.belongs;
		Play.Do("click libaoBtn");
		Assert.Equal("10009", Pay("libao(Clone)/confirmBtn"));
		Assert.Contains("支付失败", Tip());
		Assert.Equal(coins, Config.belongs);
		Assert.False(Config.isExistUnLockCar(6));

		Play.Do("click shangchengBtn", "wait 1");
		// Shop buttons named 1 to 6 send orders 10001 to 10006.
		for (int n = 1; n <= 6; n++)
		{
			Assert.Equal("1000" + n, Pay(n.ToString()));
			Assert.Contains("支付失败", Tip());
		}
		Assert.Equal(coins, Config.belongs);

		int nitro = Config.currItem1;
		AndroidJavaObject.BillingPaid = true;
		Assert.Equal("10003", Pay("3"));
		// Pack 3 credits 8000 coins once billing is paid.
		Assert.Equal(coins + 8000, Config.belongs);
		Play.Do("click backBtn", "wait 1");
		Assert.Equal("10009", Pay("libao(Clone)/confirmBtn"));
		// The gift pack adds 10000 coins, 5 nitro and car 6, and sets libao to 1, after which
		// libaoBtn opens libao2.
		Assert.Equal(coins + 8000 + 10000, Config.belongs);
		Assert.Equal(nitro + 5, Config.currItem1);
		Assert.True(Config.isExistUnLockCar(6));
		Assert.Equal(1, Config.libao);
		Play.Do("click libaoBtn");
		Assert.Equal("10010", Pay("libao2(Clone)/confirmBtn"));
		Assert.Equal(coins + 8000 + 10000 + 30000, Config.belongs);
		Assert.Equal(nitro + 10, Config.currItem1);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void GoldTicketIsBoughtThroughBillingAndSpentOnTheGoldLevel()
	{
		Play.CarPort();
		// Setting finishlevel to 5 makes level button l4 playable, and starting it opens the gold
		// page.
		Config.finishlevel = 5;
		Play.Do("click pveBtn", "wait 1", "click l4/btn", "click startBtn", "wait 1");
		Assert.Contains("gold(Clone)", Play.Show("pages:"));
		Assert.Equal("10015", Pay("gold(Clone)/confirmBtn"));
		Assert.Contains("支付失败", Tip());
		Assert.Equal(0, Config.goldticket);
		AndroidJavaObject.BillingPaid = true;
		Pay("gold(Clone)/confirmBtn");
		Assert.Equal(1, Config.goldticket);
		// Starting the gold level spends the single ticket and moves the game to readyMatch.
		Play.Do("click gold(Clone)/closeBtn", "click startBtn", "wait 1");
		Assert.Equal(0, Config.goldticket);
		Assert.Equal(GameState.readyMatch, GameFacadeManager.Instance.nowState);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void DailySpecialAndMonthCardRewardPayOnceADay()
	{
		Play.CarPort();
		int coins = Config.belongs;
		int nitro = Config.currItem1;
		Play.Do("click meiritehuiBtn");
		// Until polls because the tehui page opens only after the reward reply arrives.
		Play.Until(() => Play.Show("pages:").Contains("tehui"));
		Assert.Equal(coins + 500, Config.belongs); // the page's table: 1 of each item and 500 coins
		Assert.Equal(nitro + 1, Config.currItem1);
		Assert.DoesNotContain("meiritehuiBtn", Play.Show("buttons:"));
		// Leaving and re-entering the car port reloads it before the second claim.
		Play.Do("click tehui(Clone)/closeBtn", "click backBtn", "wait 2", "click startBtn", "wait 3");
		coins = Config.belongs;
		Play.Do("click meiritehuiBtn");
		Play.Until(() => Tip().Contains("领取失败")); // the server: already claimed today
		Assert.Equal(coins, Config.belongs);

		// The first confirm claims the month card, and the second only shows the already-claimed
		// tip, so 1000 coins and 10 diamonds are granted once.
		Play.Do("click youhuiBtn", "click youhui(Clone)/confirmBtn", "wait 1", "click youhuiBtn", "click youhui(Clone)/confirmBtn");
		Assert.Contains("今日月卡奖励已领取", Tip());
		Assert.Equal(coins + 1000, Config.belongs);
		Assert.Equal(10, Config.diamond);
		Assert.Empty(World.Errors);
	}
}
