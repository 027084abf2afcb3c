using System;
using System.IO;

/// <summary>
/// The start: `runner [PLAYERPREFS-FILE]` launches the game at M2f and reads the player's input,
/// a line each, from standard input; it ends at the end of input or when the game quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-playerprefs");
        Game.Launch(prefs);
        string line;
        while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Game.Run(line);
        }
        return 0;
    }
}
