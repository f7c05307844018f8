using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultJobsTests
{
	static string Dump()
	{
		string s = string.Join("\n", World.Errors.Select(e => "ERR " + (e.Length > 1500 ? e.Substring(0, 1500) : e))) + "\n" + Play.Do("show");
		World.Errors.Clear();
		return s;
	}
	static GameObject PlayerCar { get { return GameObject.Find("Player(Clone)"); } }
	static void Lap(GameObject car) { World.Trigger(GameObject.Find("Lap"), car); }
	static void Gate(int i, GameObject car) { World.Trigger(GameObject.Find("track_trigger_" + i), car); }

	static GameObject[] AIs { get { return GameObject.FindGameObjectsWithTag("AI").Where(a => a.transform.parent == null).ToArray(); } }
	[Fact]
	public void Scratch()
	{
		Play.Boot();
		var sb = new System.Text.StringBuilder();
		PlayerPrefs.SetInt("star_1", 3);
		GameFacadeManager.Instance.enterMatch(1, 0);
		Play.Do("wait 2", "key Mouse0", "wait 4");
		Lap(PlayerCar);
		GameObject ai = AIs[0];
		Lap(ai);
		for (int lap = 0; lap < 2; lap++) { for (int i = 0; i < 10; i++) { Gate(i, ai); Gate(i, PlayerCar); Play.Do("wait 0.3"); } Lap(ai); Play.Do("wait 0.3"); Lap(PlayerCar); }
		Play.Do("wait 3");
		sb.AppendLine("place " + MatchControllderBase.currentMatchController.getCurrentIndex() + " rank " + MatchControllderBase.currentMatchController._rankIndex);
		sb.AppendLine(Dump());
		sb.AppendLine(Play.Do("click backbtn", "wait 1"));
		sb.AppendLine(Dump());
		sb.AppendLine(Play.Do("prefs"));
		File.WriteAllText("/tmp/j9/out.txt", sb.ToString());
	}
}
