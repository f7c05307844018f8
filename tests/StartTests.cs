/*
 * Boot and navigation tests check that the eight config tables load through ConfigManager, and
 * that a doubled back tap from the car port leaves only the Login state once the login scene
 * loads.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void AllEightTablesLoadThroughConfigManager()
	{
		Play.Boot();
		ConfigManager c = ConfigManager.GetInstance();
		// Only the car table must have exactly ten rows; the other tables need only be non-empty.
		Assert.Equal(10, c._carsCfgs.GetCount());
		Assert.True(c._levelsCfgs.GetCount() > 0);
		Assert.NotEmpty(c._cjsCfgs.cjs);
		Assert.NotNull(c._pagesCfgs.GetCfg(PageType.carport.ToString()));
		Assert.True(c._aicarsCfgs.GetCount() > 0);
		Assert.NotNull(c._itemCfgs.getItems(1, 1));
		Assert.NotNull(c._qianghuaCfgs.GetCfg(0, 0));
		Assert.True(c._pvpsCfgs.GetCount() > 0);
		Assert.Empty(World.Errors);
	}

	[Fact]
	public void BackTappedTwiceBeforeTheLoginSceneLoadsGoesBackOnce()
	{
		Play.CarPort();
		GameFacadeManager.Instance.lastPage(); // the car port's back, tapped again before the scene changes
		GameFacadeManager.Instance.lastPage();
		// The two-tick wait lets the login scene finish loading before the state list is checked.
		Play.Do("wait 2");
		Assert.Equal("login", Application.loadedLevelName);
		Assert.Equal(new[] { GameState.Login }, GameFacadeManager.Instance.listGameState);
		Assert.Empty(World.Errors);
	}
}
