// The host: loads the example level and plays the moves given on the command line (R, L, U, D)
// as a player does, then prints how the level ended. Each run starts from a fresh save.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		char[] moves = string.Concat(args).ToUpperInvariant().Where(c => "RLUD".IndexOf(c) >= 0).ToArray();
		Host.Reset();
		Host.Echo = false;
		ExampleLevel.Register();
		ExampleLevel.Load();
		ExampleLevel.Play(moves);
		ExampleLevel.RunToEnd();

		Center center = ExampleLevel.Center;
		string result = center.won ? "won" : center.lost ? "lost" : "neither won nor lost";
		int steps = ExampleLevel.Global.countobject, points = ExampleLevel.Global.ochki;
		// The win or lose screen plays on (the win screen counts the points down as it shows them).
		Host.Seconds(3);

		Console.WriteLine("Moves:        " + string.Join(" ", moves));
		Console.WriteLine("Steps:        " + steps);
		Console.WriteLine("Points:       " + points);
		Console.WriteLine("Result:       " + result);
		Console.WriteLine("Saved Score:  " + PlayerPrefs.GetInt("Score"));
		Console.WriteLine("Saved money:  " + PlayerPrefs.GetInt("money"));
		Console.WriteLine("Level best:   " + PlayerPrefs.GetInt(ExampleLevel.Name));
		Console.WriteLine("Errors:       " + Host.Errors.Length);
		foreach (var error in Host.Errors) Console.WriteLine(error);
		File.Delete(PlayerPrefs.path);
		return 0;
	}
}
