using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game as the start does and plays command lines through the start's own command path.</summary>
static class Play
{
	public static string Boot()
	{
		global::Boot.Start(new BootOptions());
		return Do("wait 1");
	}

	public static string Do(params string[] lines)
	{
		StringBuilder output = new StringBuilder();
		foreach (string line in lines)
			output.AppendLine(Commands.Run(line));
		return output.ToString();
	}

	/// <summary>The lines of `show` that start with the given prefix, e.g. "pages:" or "buttons:".</summary>
	public static string Show(string prefix)
	{
		return string.Join("\n", Commands.Run("show").Split('\n').Where(l => l.StartsWith(prefix)));
	}
}
