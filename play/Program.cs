using System;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Starts the game: loads its scene, then plays the commands read from standard input, one a
	/// line, until the input ends. An optional first argument is the Random seed.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			if (args.Length > 0)
				UnityEngine.Random.seed = int.Parse(args[0]);
			GameScene scene = GameScene.Load();
			GameScene.Frames(1);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				scene.Run(line);
			}
		}
	}
}
