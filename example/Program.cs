using System;

/// <summary>
/// Starts the game at the login screen and reads commands, one a line, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var host = new Host();
        Console.WriteLine(host.Status());

        for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
            if (line.Trim().Length > 0)
                Console.WriteLine(host.Run(line));
    }
}
