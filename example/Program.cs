using System;

/// <summary>
/// Starts the game and reads one command a line from standard input, printing what the screen
/// shows after each.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Player.Launch();
        Console.WriteLine(Player.Describe());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine("> " + line.Trim());
            string error = Player.Command(line);
            Console.WriteLine(error ?? Player.Describe());
        }
        return 0;
    }
}
