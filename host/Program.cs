// The start: `dotnet run --project host [--screen WxH]`, then one command a line on stdin.
using System;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int width = 1280, height = 720;
			int at = Array.IndexOf(args, "--screen");
			if (at >= 0 && at + 1 < args.Length)
			{
				string[] size = args[at + 1].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			Game.Start(width, height);
			string line;
			while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
				Game.Run(line);
		}
	}
}
