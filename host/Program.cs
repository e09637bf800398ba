using System;

/// <summary>
/// The console start: loads the game, then runs one typed command per input line until quit or the
/// end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        HostGame.Start(args.Length > 0 ? args[0] : "PlayerPrefs.json");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!HostGame.Execute(line))
                break;
        }
    }
}
