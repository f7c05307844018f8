using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceModeTests
{
	[Fact]
	public void Scratch()
	{
		Play.Boot();
		File.WriteAllText("/tmp/j8b/boot.txt", string.Join("\n", World.Errors) + "\n" + Play.Do("show"));
		World.Errors.Clear();
		GameFacadeManager.Instance.enterMatch(2, 0);
		string o = Play.Do("wait 2", "key Mouse0", "wait 5", "show");
		File.WriteAllText("/tmp/j8b/race.txt", string.Join("\n", World.Errors) + "\n" + o);
	}
}
