// Runs the stand-in for the maker's server from the command line.
using System;

/// <summary>
/// Starts StandInServer on the port of the first argument (default 8080) and stops it at Enter or end of input.
/// </summary>
public static class ServerMain
{
    public static void Main(string[] args)
    {
        StandInServer server = new StandInServer();
        server.Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
        Console.WriteLine("Server stand-in at " + server.BaseUrl + " (Enter or end of input stops it)");
        Console.ReadLine();
        server.Stop();
    }
}
