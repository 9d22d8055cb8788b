// The start: a console program that plays the engine's part for the game's scripts
// (the frame loop, the scene table and typed input; see README.md).
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Host.Start();
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (!Host.Command(line))
				break;
		}
		return 0;
	}
}
