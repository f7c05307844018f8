using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceModeTests
{
	static string State()
	{
		MatchControllderBase m = MatchControllderBase.currentMatchController;
		return "state=" + m.currentState + " over=" + m.gameOver + " rank=" + m._rankIndex + " racing=" + m.isRacing + " lap=" + (m.myCar != null ? m.myCar.curLap : -9)
			+ " boxes=" + m.finishedBox + " ais=" + m.matchInfos.Count + " place=" + m.getCurrentIndex() + " type=" + m.GetType().Name + " pages=" + Play.Show("pages:");
	}

	static GameObject PlayerCar { get { return GameObject.Find("Player(Clone)"); } }
	static GameObject[] AIs { get { return GameObject.FindGameObjectsWithTag("AI").Where(a => a.transform.parent == null).ToArray(); } }

	static string Race(int level)
	{
		Play.Boot();
		GameFacadeManager.Instance.enterMatch(level, 0);
		return Play.Do("wait 2", "key Mouse0", "wait 4");
	}
	static void Lap(GameObject car) { World.Trigger(GameObject.Find("Lap"), car); }
	static void Gate(int i, GameObject car) { World.Trigger(GameObject.Find("track_trigger_" + i), car); }

	static void Dump(string name, string o)
	{
		File.WriteAllText("/tmp/j8b/" + name + ".txt", string.Join("\n", World.Errors.Select(e => e.Length > 2500 ? e.Substring(0, 2500) : e)) + "\n" + o);
	}

	[Fact]
	public void ScratchKill()
	{
		string o = Race(2);
		Lap(PlayerCar);
		o += State() + "\n";
		foreach (GameObject ai in AIs.Take(4)) { World.Trigger(ai, PlayerCar); o += Play.Do("wait 2"); }
		o += State() + "\n";
		o += Play.Do("wait 95") + State() + "\n" + Play.Do("show") + "\nprefs\n" + Play.Do("prefs");
		Dump("kill", o);
	}

	[Fact]
	public void ScratchLap()
	{
		string o = Race(1);
		Lap(PlayerCar);
		o += State() + "\n";
		for (int lap = 0; lap < 2; lap++) { for (int i = 0; i < 10; i++) { Gate(i, PlayerCar); Play.Do("wait 0.5"); } Lap(PlayerCar); o += State() + "\n"; }
		o += Play.Do("wait 5") + State() + "\n" + Play.Do("show") + "\nprefs\n" + Play.Do("prefs");
		Dump("lap", o);
	}

	[Fact]
	public void ScratchTime()
	{
		string o = Race(3);
		Lap(PlayerCar);
		o += State() + "\n";
		World.Trigger(GameObject.Find("time1"), PlayerCar);
		o += Play.Do("wait 3") + State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n";
		for (int lap = 0; lap < 2; lap++) { for (int i = 0; i < 10; i++) { Gate(i, PlayerCar); Play.Do("wait 3"); } Lap(PlayerCar); o += State() + "\n"; }
		o += Play.Do("wait 3") + State() + "\n" + Play.Do("show") + "\nprefs\n" + Play.Do("prefs");
		Dump("time", o);
	}

	[Fact]
	public void ScratchPaoku()
	{
		string o = Race(4);
		Lap(PlayerCar);
		o += State() + "\n";
		Play.Do("wait 2");
		World.Trigger(AIs[0], PlayerCar);
		o += Play.Do("wait 3") + State() + "\n" + Play.Do("show");
		Dump("paoku", o);
	}

	[Fact]
	public void ScratchGold()
	{
		string o = Race(5);
		Lap(PlayerCar);
		o += State() + "\n";
		World.Trigger(GameObject.Find("coin1"), PlayerCar);
		Play.Do("wait 3");
		World.Trigger(GameObject.Find("coin1"), PlayerCar);
		o += Play.Do("wait 3") + State() + " coins=" + MatchControllderBase.currentMatchController.recoinNum + "\n" + Play.Show("label coinNumL");
		o += Play.Do("wait 60") + State() + "\n" + Play.Do("show") + "\nprefs\n" + Play.Do("prefs");
		Dump("gold", o);
	}

	[Fact]
	public void ScratchTaotai()
	{
		string o = Race(6);
		Lap(PlayerCar);
		o += State() + "\n";
		for (int k = 0; k < 6; k++) { Gate(k, PlayerCar); o += Play.Do("wait 10") + State() + "\n" + Play.Show("label quan") + "\n"; }
		o += Play.Do("wait 30") + State() + "\n" + Play.Do("show");
		Dump("taotai", o);
	}

	[Fact]
	public void ScratchAddTime()
	{
		string o = Race(7);
		o += State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n";
		Lap(PlayerCar);
		o += Play.Do("wait 1") + State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n" + Play.Show("label") + "\n";
		o += Play.Do("wait 20");
		Lap(PlayerCar);
		o += Play.Do("wait 1") + State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n" + Play.Show("label") + "\n";
		o += Play.Do("wait 100") + State() + "\n" + Play.Do("show");
		Dump("addtime", o);
	}

	[Fact]
	public void ScratchLadder()
	{
		Play.Boot();
		PlayerPrefs.SetInt("firstEnterGame", 1);
		PlayerPrefs.SetInt("newHandTaskIndex", 2);
		PlayerPrefs.SetInt("money", 5000);
		Play.Restart();
		string o = Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 1", "click pvpBtn", "wait 1", "type nameL Kart_7", "click confirmBtn", "wait 1", "click pvpBtn", "wait 1");
		o += Play.Do("show") + "\n";
		o += Play.Do("click huanyipiBtn", "wait 1", "show") + "\nmoney=" + ConfigManager.GetInstance().belongs + "\n";
		o += Play.Do("click jinjiroles1/tiaozhanBtn", "wait 1", "show") + "\n";
		o += Play.Do("click startBtn", "wait 3", "key Mouse0", "wait 4") + State() + "\n";
		GameObject ai = AIs[0];
		Lap(PlayerCar);
		Lap(ai);
		Gate(3, PlayerCar);
		o += Play.Do("wait 1") + State() + "\n";
		Lap(PlayerCar);
		o += Play.Do("wait 3") + State() + "\n" + Play.Do("show") + "\nmoney=" + ConfigManager.GetInstance().belongs + " rank=" + ConfigManager.GetInstance().playerRank + " pvpLevel=" + MatchManager.pvpLevel;
		o += Play.Do("click confirmBtn", "wait 3", "show");
		Dump("ladder", o);
	}

	[Fact]
	public void ScratchLadderLost()
	{
		Play.Boot();
		PlayerPrefs.SetInt("firstEnterGame", 1);
		PlayerPrefs.SetInt("newHandTaskIndex", 2);
		PlayerPrefs.SetInt("money", 5000);
		Play.Restart();
		GameFacadeManager.Instance.username = "Kart_7";
		string o = Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 1", "click pvpBtn", "wait 1");
		o += Play.Show("pages:") + "\n";
		o += Play.Do("click jinjiroles2/tiaozhanBtn", "wait 1", "click startBtn", "wait 3", "key Mouse0", "wait 4") + State() + "\n";
		GameObject ai = AIs[0];
		Lap(PlayerCar);
		Lap(ai);
		Lap(ai);
		o += Play.Do("wait 2") + State() + "\n" + Play.Do("show") + "\n";
		o += Play.Do("click fucouBtn", "wait 3", "show") + "\nmoney=" + ConfigManager.GetInstance().belongs + "\n";
		o += Play.Do("click startBtn", "wait 3", "key Mouse0", "wait 4") + State() + " scene=" + Application.loadedLevelName + "\n";
		Lap(AIs[0]); Lap(AIs[0]);
		o += Play.Do("wait 2", "click closeBtn", "wait 1", "show");
		Dump("ladderlost", o);
	}

	static string CarState(Car c) { return "pos=" + c.transform.position + " yaw=" + c.transform.eulerAngles.y + " speed=" + c.currentSpeed + " drift=" + c.m_Drift + " steer=" + c.InputSteer + " n2o=" + c.isUsingN2O; }

	[Fact]
	public void ScratchDrive()
	{
		string o = Race(1);
		Car c = PlayerCar.GetComponent<Car>();
		Lap(PlayerCar);
		o += CarState(c) + "\n";
		o += Play.Do("wait 2") + CarState(c) + "\n";
		o += Play.Do("axis tilt -0.5", "wait 1") + CarState(c) + "\n";
		o += Play.Do("axis tilt 0", "wait 1") + CarState(c) + "\n";
		World.Trigger(GameObject.Find("piaoyi1"), PlayerCar);
		for (int k = 0; k < 8; k++) o += Play.Do("wait 1") + CarState(c) + "\n";
		foreach (GameObject ai in AIs) o += "AI " + ai.transform.position + " yaw=" + ai.transform.eulerAngles.y + " speed=" + ai.GetComponent<AIDriver>().currentSpeed + " max=" + ai.GetComponent<AIDriver>().maxSpeed + "\n";
		Dump("drive", o);
	}

	[Fact]
	public void ScratchItems()
	{
		Play.Boot();
		ConfigManager.GetInstance().currItem1 = 2; ConfigManager.GetInstance().currItem2 = 1; ConfigManager.GetInstance().currItem3 = 1;
		GameFacadeManager.Instance.enterMatch(1, 0);
		string o = Play.Do("wait 2", "key Mouse0", "wait 4");
		Car c = PlayerCar.GetComponent<Car>();
		Lap(PlayerCar);
		o += Play.Show("label item") + "\n";
		o += Play.Do("click skill1Btn") + CarState(c) + " items=" + ConfigManager.GetInstance().currItem1 + "\n" + Play.Show("label item1") + "\n";
		o += Play.Do("click skill1Btn") + " items=" + ConfigManager.GetInstance().currItem1 + "\n";
		o += Play.Do("wait 4", "click skill1Btn") + " items=" + ConfigManager.GetInstance().currItem1 + CarState(c) + "\n" + Play.Show("label item1") + "\n";
		o += Play.Do("click skill2Btn") + " shield=" + c.isShield + " items2=" + ConfigManager.GetInstance().currItem2 + " sk=" + (GameObject.Find("SK_Shield(Clone)") != null) + "\n";
		GameObject ai = AIs[0];
		World.Trigger(GameObject.Find("SK_Shield(Clone)"), ai);
		o += "ai speed=" + ai.GetComponent<AIDriver>().currentSpeed + " state=" + ai.GetComponent<AIDriver>().aiState + "\n";
		o += Play.Do("wait 6") + " shield=" + c.isShield + "\n";
		o += Play.Do("click skill3Btn", "wait 0.2") + " items3=" + ConfigManager.GetInstance().currItem3 + " thunder=" + (GameObject.Find("SK_DualMissile_BufEff(Clone)") != null) + "\n" + Play.Show("label item3") + "\n";
		o += Play.Do("click skill3Btn", "wait 1", "show") + "\n";
		Dump("items", o);
	}

	[Fact]
	public void ScratchPickups()
	{
		string o = Race(1);
		Car c = PlayerCar.GetComponent<Car>();
		Lap(PlayerCar);
		UnityEngine.Random.seed = 3;
		World.Trigger(GameObject.Find("card1"), PlayerCar);
		o += Play.Do("wait 0.2") + Play.Show("label item") + " card=" + World.Find("card1/f_dj01") + "\n";
		o += Play.Do("wait 2.5") + " card=" + World.Find("card1/f_dj01") + "\n";
		World.Trigger(GameObject.Find("speedboard1"), PlayerCar);
		o += Play.Do("wait 0.5") + CarState(c) + " boards=" + ConfigManager.GetInstance().finishSpeedBoardHistoryNum + "\n";
		o += Play.Do("wait 3") + CarState(c) + "\n";
		World.Trigger(GameObject.Find("bomb1"), PlayerCar);
		o += CarState(c) + Play.Do("wait 0.5") + " bomb1=" + World.Find("bomb1") + "\n";
		o += Play.Do("wait 2") + CarState(c) + "\n";
		World.Trigger(GameObject.Find("bomb2"), PlayerCar);
		o += CarState(c) + Play.Do("wait 0.5") + " bomb2=" + World.Find("bomb2") + "\n";
		o += "baowu=" + World.Find("item_map1_1_1") + "\n";
		World.Trigger(GameObject.Find("time1"), PlayerCar);
		o += Play.Do("wait 0.2") + " MT=" + MatchControllderBase.currentMatchController.ModelTimer;
		Dump("pickups", o);
	}

	[Fact]
	public void ScratchGoldEntry()
	{
		Play.Boot();
		PlayerPrefs.SetInt("firstEnterGame", 1);
		PlayerPrefs.SetInt("newHandTaskIndex", 2);
		PlayerPrefs.SetInt("finishlevel", 5);
		Play.Restart();
		string o = Play.Do("click startBtn", "wait 3", "click confirmBtn", "wait 1", "click pveBtn", "wait 1", "click l4/btn", "click startBtn", "wait 1");
		o += Play.Show("pages:") + " ticket=" + ConfigManager.GetInstance().goldticket + "\n";
		o += Play.Do("click confirmBtn", "wait 1") + Play.Show("pages:") + " ticket=" + ConfigManager.GetInstance().goldticket + "\n" + Play.Show("label") + "\n";
		AndroidJavaObject.BillingPaid = true;
		o += Play.Do("click gold(Clone)/confirmBtn", "wait 1") + Play.Show("pages:") + " ticket=" + ConfigManager.GetInstance().goldticket + "\n";
		o += Play.Do("click gold(Clone)/closeBtn", "wait 1", "click level(Clone)/startBtn", "wait 1") + Play.Show("pages:") + " ticket=" + ConfigManager.GetInstance().goldticket + "\n";
		o += Play.Do("click startBtn", "wait 3", "key Mouse0", "wait 4") + State() + "\n";
		Dump("goldentry", o);
	}

	[Fact]
	public void ScratchTaotaiLost()
	{
		string o = Race(6);
		Lap(PlayerCar);
		foreach (GameObject ai in AIs) { Lap(ai); Gate(2, ai); }
		o += State() + "\n";
		o += Play.Do("wait 21") + State() + "\n" + Play.Show("pages:");
		Dump("taotailost", o);
	}

	[Fact]
	public void ScratchAddTime3()
	{
		string o = Race(7);
		Lap(PlayerCar); Play.Do("wait 5"); Lap(PlayerCar); Play.Do("wait 5"); Lap(PlayerCar);
		o += Play.Do("wait 1") + State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n";
		Lap(PlayerCar);
		o += Play.Do("wait 1") + State() + " MT=" + MatchControllderBase.currentMatchController.ModelTimer + "\n";
		Dump("addtime3", o);
	}
}
