// The start: `dotnet run --project example [-- SCENE]`, then commands on standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Game.Start(args.Length > 0 ? args[0] : "Preload");
		string line;
		while (!Host.hasQuit && (line = Console.ReadLine()) != null) Game.Command(line);
		Host.Quit();
	}
}
