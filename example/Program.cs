using System;
using System.IO;

/// <summary>
/// Plays the game on the stand-in engine, reading commands from standard input, one a line:
/// wait S, click PATH, show, pref KEY N. Options: --data DIR (the data folder), --time-url URL
/// (the time server).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string data = "gamedata", timeUrl = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
                data = args[i + 1];
            else if (args[i] == "--time-url")
                timeUrl = args[i + 1];
        }
        Host.Start(Path.GetFullPath(data), timeUrl);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            Host.Execute(line, Console.Out);
        }
    }
}
