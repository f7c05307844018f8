// The start's console program: boots the game (Boot), then runs commands from standard input, one a line,
// until `quit`, the end of input, or the game's own Application.Quit.
// Settings: --prefs FILE (or RACER_PREFS), --port N (or RACER_PORT; 0 = a free port).
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Console.WriteLine(Boot.Start(BootOptions.FromArgs(args)));
		string line;
		while (!Commands.Quit && (line = Console.ReadLine()) != null)
		{
			string output = Commands.Run(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
		Boot.Stop();
		return 0;
	}
}
