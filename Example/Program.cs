using System;

// The host: builds the first scene, then takes one command a line from standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(Console.Out);
        host.Start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (host.Running && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }
}
