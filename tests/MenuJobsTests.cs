/*
 * Drives the menu screens end to end through Play. Each test boots or restarts the game, then
 * feeds command lines such as clicks, Escape presses, typing and waits into the game's command
 * path. It then checks the page list, labels and buttons in the show output, along with values on
 * ConfigManager, PlayerPrefs and GameFacadeManager. Play resets the game's static fields before
 * every start, so each test begins as a new process would, while Restart carries PlayerPrefs over
 * through a file. Every test ends by requiring World.Errors to be empty.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The tests run one at a time because Play's assembly attribute turns off parallel runs, and they
/// must, since they all share the game's static state.
/// </summary>
public class MenuJobsTests
{
	[Fact]
	public void LoginMenuBootsAndFirstStartTakesTheGuide()
	{
		// Boot resets statics, starts the game with default options and steps one second of
		// frames.
		Play.Boot();
		Assert.Equal("scene: login", Play.Show("scene:"));
		// Show keeps only the show lines that begin with the prefix, so each Contains looks for a
		// button name inside the single buttons line.
		string buttons = Play.Show("buttons:");
		foreach (string b in new[] { "guanyuBtn", "helpBtn", "szBtn", "startBtn", "dhBtn" })
			Assert.Contains(b, buttons);

		// A fresh save makes this start the first entry, which should grant five of each of the
		// three items, set the first-entry flag and enter a match instead of the car port.
		Play.Do("click startBtn", "wait 1");
		Assert.Equal(5, Config.currItem1);
		Assert.Equal(5, Config.currItem2);
		Assert.Equal(5, Config.currItem3);
		Assert.Equal(1, Config.firstEnterGame);
		Assert.Equal(GameState.Matching, GameFacadeManager.Instance.nowState);
		Assert.DoesNotContain("startBtn", Play.Show("buttons:"));
		// Five more seconds into the guide race, the player's car should steer by acceleration,
		// the default that the settings test switches to touch.
		Play.Do("wait 5");
		Assert.Equal(InputType.Acceleration, Me.GetComponent<Car>().curInputType);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LaterStartGoesToTheCarPortAndBackKeyExits()
	{
		// Returning boots once, saves the first-entry flag and tutorial index, and restarts on
		// them, so this is the second start of the process.
		Play.Returning();
		Assert.Equal(100, Config.belongs); // the login bonus of a returning player
		// The confirm claims the sign-in page that opens first on a returning start; Play.CarPort
		// uses the same sequence.
		Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 2");
		Assert.Equal("scene: cheku", Play.Show("scene:"));
		Assert.Equal("pages: carport(Clone), top(Clone)", Play.Show("pages:"));
		// No items come with this path; only the first start gives the five of each.
		Assert.Equal(0, Config.currItem1);

		Play.Do("click backBtn", "wait 2");
		Assert.Equal("scene: login", Play.Show("scene:"));
		Assert.Equal("pages: ", Play.Show("pages:"));
		// The second start in the same run needs no confirm, since today's sign-in was already
		// claimed.
		Play.Do("click startBtn", "wait 3");
		Assert.Equal("pages: carport(Clone), libao(Clone), top(Clone)", Play.Show("pages:")); // first gift offer after sign-in
		Assert.Equal(1, World.Find("CarPort").transform.childCount); // the car stands on the reloaded scene's stand
		// closeBtn dismisses the gift page and backBtn returns to login, so the Escape that
		// follows acts on the login menu itself.
		Play.Do("click closeBtn", "click backBtn", "wait 2", "key Escape", "wait 1");
		Assert.Equal("pages: quit(Clone)", Play.Show("pages:")); // the exit dialog
		// The Escapes pressed while the dialog is up, followed by cancel, must end with no page
		// open and the application still running.
		Play.Do("key Escape", "wait 1", "key Escape", "wait 1", "click cancelBtn", "wait 1");
		Assert.Equal("pages: ", Play.Show("pages:"));
		Assert.False(Application.HasQuit);
		// Only the dialog's confirm sets Application.HasQuit.
		Play.Do("key Escape", "wait 1", "click confirmBtn");
		Assert.True(Application.HasQuit);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void SettingsSwitchSoundAndSteeringForTheRaceAndSoundStaysSwitched()
	{
		Play.Boot();
		// In settings the three buttons turn music off, turn sound effects off and change the
		// steering mode, and the steering label text changes with it.
		Play.Do("click szBtn", "wait 1", "click musicButton", "click effectButton", "click gracityBtn");
		Assert.True(GameFacadeManager.Instance.IsCloseAudio);
		Assert.True(GameFacadeManager.Instance.IsCloseYinxiao);
		// Turning music off also disables the camera's AudioSource immediately.
		Assert.False(World.Find("Camera").GetComponent<AudioSource>().enabled);
		Assert.Equal("label aLabel: 触屏", Play.Show("label aLabel"));

		Play.Do("click closeBtn", "click startBtn", "wait 6"); // the first start's guide race
		// The steering chosen in settings carries into the race as touch input, unlike the
		// acceleration default in the first test.
		Assert.Equal(InputType.Touch, Me.GetComponent<Car>().curInputType);
		Assert.False(World.Find("Camera").GetComponent<AudioSource>().enabled); // the HUD mutes the race camera
		// The pause page is opened directly through UIManager without a click, so its two switches
		// can be read; both must show off, matching the settings.
		MatchSzUI pause = (MatchSzUI)UIManager.GetInstance().openUI(PageType.matchsz);
		Assert.False(pause.GameAudioBool);
		Assert.False(pause.GameYinxiaoBool);
		Assert.Empty(World.Errors);

		// Restart reloads from the PlayerPrefs file, so the sound settings must come back from
		// saved values after every static has been reset.
		Play.Restart();
		Play.Do("click szBtn", "wait 1");
		// The settings page reopens with both switched-off sprites active.
		Assert.True(World.Find("offSp").activeSelf);
		Assert.True(World.Find("yinxiaoSp").activeSelf);
		// A single click of the music button switches music back on.
		Play.Do("click musicButton");
		Assert.False(GameFacadeManager.Instance.IsCloseAudio);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void AboutAndHelpOpenAndCloseAndBackKeyClosesAPopupFirst()
	{
		Play.Boot();
		// Each popup opens on the login menu with no other page listed under it.
		Play.Do("click guanyuBtn", "wait 1");
		Assert.Equal("pages: about(Clone)", Play.Show("pages:"));
		Play.Do("click closeBtn", "click helpBtn", "wait 1");
		Assert.Equal("pages: help(Clone)", Play.Show("pages:"));
		// Escape with the help popup open closes it and neither opens the exit dialog nor quits.
		Play.Do("key Escape", "wait 1");
		Assert.Equal("pages: ", Play.Show("pages:"));
		Assert.False(Application.HasQuit);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void DailySignInPaysTodaysSlotOnce()
	{
		Play.Returning();
		Play.Do("click startBtn", "wait 3");
		Assert.Contains("qiandao", Play.Show("pages:"));
		// The sign-in page opens with the first slot's marker active.
		Assert.True(World.Find("txArr0").activeSelf);
		int coins = Config.belongs;
		Play.Do("click confirmBtn", "wait 1");
		Assert.Equal(coins + 100, Config.belongs); // day 1 of the qiandao page: type 0 (coins), 100
		// The claim also counts one check-in and saves achievement 218 with the _0 suffix,
		// finished but not yet claimed.
		Assert.Equal(1, Config.historyQiandaoChengjiu);
		Assert.Equal("218_0,", PlayerPrefs.GetString("historyChengjiu")); // the sign-in achievement
		Assert.DoesNotContain("qiandao", Play.Show("pages:"));
		GameFacadeManager.Instance.connectQiandao(); // asked again the same day, the server refuses
		// One second gives the server's refusal time to arrive, and the page must not reopen.
		Play.Do("wait 1");
		Assert.DoesNotContain("qiandao", Play.Show("pages:"));

		// After a restart the sign-in still counts as done for today, so no page appears.
		Play.Restart();
		Play.Do("click startBtn", "wait 3");
		Assert.DoesNotContain("qiandao", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void FinishedAchievementsPopTheirPageAndAreClaimedOnce()
	{
		Play.CarPort("money=5000"); // the sign-in finishes history 218 (sign in once)
		Play.Do("click qianghuaBtn", "wait 1"); // finishes daily 103 (upgrade once) and history 212 (spend 1000 coins)
		Assert.Contains("libao", Play.Show("pages:")); // the page triggered by 103
		Play.Do("click closeBtn", "click chengjiuBtn", "wait 1");
		Assert.Contains("chengjiu", Play.Show("pages:"));
		int coins = Config.belongs;
		// In the daily tab only the second row's claim button is enabled; the saved string further
		// down shows that this row is 103.
		UIButton claim = World.Find("chengjiubeijing2/linquBtn").GetComponent<UIButton>();
		Assert.True(claim.isEnabled);
		Assert.False(World.Find("chengjiubeijing1/linquBtn").GetComponent<UIButton>().isEnabled);

		Play.Do("click chengjiubeijing2/linquBtn", "wait 1");
		Assert.Equal(coins + 100, Config.belongs);
		Assert.False(claim.gameObject.activeSelf);
		// The claimed daily entry changes from _0 to _1.
		Assert.Equal("103_1,", PlayerPrefs.GetString("dayChengjiu"));
		// The red marker stays on while history achievements remain unclaimed, and turns off once
		// both are claimed.
		GameObject red = World.Find("redSp");
		Assert.True(red.activeSelf);
		// Claiming history rows 22 and 28 pays 1000 more, 1100 in total since the snapshot, and
		// turns both entries to _1 in their finishing order, 218 then 212.
		Play.Do("click historyTab", "click chengjiubeijing22/linquBtn", "click chengjiubeijing28/linquBtn", "wait 1");
		Assert.Equal(coins + 1100, Config.belongs);
		Assert.Equal("218_1,212_1,", PlayerPrefs.GetString("historyChengjiu"));
		Assert.False(red.activeSelf);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void RedeemCodeCreditsOnceAndShowsTheServersMessage()
	{
		Play.Boot();
		// The code TURBO5 on a fresh boot should leave the balance at exactly 5000 and unlock car
		// 3.
		Play.Do("click dhBtn", "wait 1", "type textL TURBO5", "click confirmBtn", "wait 1");
		Assert.Equal("label textL: 成功领取", Play.Show("label textL"));
		Assert.Equal(5000, Config.belongs);
		Assert.True(Config.isExistUnLockCar(3));

		// Entering the same code again, and then a type command with no text, each put the
		// server's message in the label and pay nothing.
		Play.Do("type textL TURBO5", "click confirmBtn", "wait 1");
		Assert.Equal("label textL: 此码已兑换完", Play.Show("label textL"));
		Play.Do("type textL", "click confirmBtn", "wait 1");
		Assert.Equal("label textL: 兑换码错误", Play.Show("label textL"));
		Assert.Equal(5000, Config.belongs);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void NicknameIsSavedThroughTheServerAndReadBack()
	{
		Play.CarPort();
		// On a player with no name yet, the PvP button opens the avatar page first.
		Play.Do("click pvpBtn", "wait 1");
		Assert.Contains("touxiang", Play.Show("pages:"));
		Play.Do("click confirmBtn", "wait 1");
		Assert.Equal("label nameL: 请输入名字!", Play.Show("label nameL"));
		Play.Do("click confirmBtn", "wait 1"); // again without typing: the prompt is no name
		Assert.Equal("label nameL: 请输入名字!", Play.Show("label nameL"));
		// A name containing a space is refused with a different message from the empty-name
		// prompt.
		Play.Do("type nameL a b", "click confirmBtn", "wait 1");
		Assert.Equal("label nameL: 不能含非法字符!", Play.Show("label nameL"));
		// A name with an underscore and a digit is accepted, the page closes and username is set.
		Play.Do("type nameL Kart_7", "click confirmBtn", "wait 1");
		Assert.DoesNotContain("touxiang", Play.Show("pages:"));
		Assert.Equal("Kart_7", GameFacadeManager.Instance.username);
		Assert.Equal(GameState.jinjiUI, GameFacadeManager.Instance.nowState); // named, the player goes on to PvP

		Play.Do("click backBtn", "wait 1");
		// Clearing username and linkOther by hand before reopening PvP makes the name come back
		// from the server, not from memory.
		GameFacadeManager.Instance.username = string.Empty;
		GameFacadeManager.Instance.linkOther = false; // as after a restart without today's sign-in call
		Play.Do("click pvpBtn", "wait 1");
		Assert.Equal("Kart_7", GameFacadeManager.Instance.username);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void LevelSelectPagedToAChapterNotReachedStartsNoLevel()
	{
		// With three levels finished, paging right reaches a chapter that is not open yet, and
		// after its prompt is cancelled, start must leave the state on the level page.
		Play.CarPort("finishlevel=3");
		Play.Do("click pveBtn", "wait 0.2", "click rightBtn", "wait 1", "click cancelBtn", "click startBtn", "wait 1");
		Assert.Equal(GameState.LevelUI, GameFacadeManager.Instance.nowState);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void PlayerSummaryShowsBalancesCarsAndDailyAchievementsAndLeadsToTheAvatar()
	{
		Play.CarPort();
		// Car 3 is unlocked directly on ConfigManager before the summary opens, so its item shows
		// without the lock while car 2's stays locked.
		Config.setUnlockCar(3);
		Play.Do("click arrowBtn", "wait 1");
		Assert.Contains("role", Play.Show("pages:"));
		Assert.Contains("label barTiliL: 10/10", Play.Show("label barTiliL"));
		// A fresh save shows zero experience out of ConfigManager.EXP_LEVELUP.
		Assert.Contains("label barLevelL: 0/" + ConfigManager.EXP_LEVELUP, Play.Show("label barLevelL"));
		Assert.False(World.Find("itemArr3").transform.Find("lockSp").gameObject.activeSelf); // owned
		Assert.True(World.Find("itemArr2/lockSp").activeSelf);
		// The head sprite name is "touxiang" followed by the saved head image value.
		Assert.Equal("touxiang" + Config.getPrefsHeadImg(), World.Find("bgImg").GetComponent<UISprite>().spriteName);
		Assert.Contains("label finishL: 未完成", Play.Show("label finishL"));

		Play.Do("click headBtn", "wait 1");
		Assert.Contains("touxiang", Play.Show("pages:"));
		Play.Do("type nameL Kart_7", "click confirmBtn", "wait 1");
		Assert.Equal(GameState.CarPort, GameFacadeManager.Instance.nowState); // the summary stays, not the ladder
		// The new name appears at once in the summary's name label, before the page is closed.
		Assert.Contains("label nL: Kart_7", Play.Show("label nL"));
		Play.Do("click closeBtn", "wait 1");
		Assert.Equal("Kart_7", GameFacadeManager.Instance.username);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void TopBarShowsMoneyAndItsShortcutsGoBackToWhereTheyWereOpened()
	{
		Play.CarPort();
		// Balances are set straight on ConfigManager, and the one-second wait lets the top bar
		// show them.
		Config.belongs = 250;
		Config.diamond = 7;
		Play.Do("wait 1");
		Assert.Contains("label jinbiL: " + Config.belongs, Play.Show("label jinbiL"));
		Assert.Contains("label diamondL: 7", Play.Show("label diamondL"));
		Assert.Contains("label tiliL: 10/10", Play.Show("label tiliL"));

		// The shop opened from the car port sets the shop state, and back restores the car port
		// state and closes only the shop page.
		Play.Do("click shangchengBtn", "wait 1");
		Assert.Equal(GameState.scUI, GameFacadeManager.Instance.nowState);
		Assert.Contains("shop", Play.Show("pages:"));
		Play.Do("click backBtn", "wait 1");
		Assert.Equal(GameState.CarPort, GameFacadeManager.Instance.nowState);
		Assert.DoesNotContain("shop", Play.Show("pages:"));
		Assert.Contains("carport", Play.Show("pages:"));

		Play.Do("click choujiangBtn", "wait 1");
		Assert.Contains("treasure", Play.Show("pages:"));
		Play.Do("click backBtn", "click chengjiuBtn", "wait 1");
		Assert.Contains("chengjiu", Play.Show("pages:"));
		Play.Do("click backBtn", "click youhuiBtn", "wait 1");
		Assert.Contains("youhui", Play.Show("pages:"));
		// The treasure, achievement and offer shortcuts leave the state history at login then car
		// port only; none of them adds an entry.
		Assert.Equal(new[] { GameState.Login, GameState.CarPort }, GameFacadeManager.Instance.listGameState);

		Play.Do("click pveBtn", "wait 1", "click shangchengBtn", "wait 1", "click backBtn", "wait 1");
		Assert.Equal(GameState.LevelUI, GameFacadeManager.Instance.nowState); // opened from the levels: back to them
		Assert.Contains("level", Play.Show("pages:"));
		Assert.DoesNotContain("shop", Play.Show("pages:"));
		Assert.Empty(World.Errors);
	}
}
