using System;
using System.IO;
using Play;
using Xunit;

// The scene lives in the engine stand-in's static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	static class Scenes
	{
		/// <summary>play's scene, loaded with a fixed seed, after its first frame.</summary>
		public static GameScene Loaded(int seed = 1)
		{
			UnityEngine.Random.seed = seed;
			GameScene scene = GameScene.Load();
			GameScene.Frames(1);
			return scene;
		}

		/// <summary>play's scene after the first press, once the hero has landed on its row.</summary>
		public static GameScene Started(int seed = 1)
		{
			GameScene scene = Loaded(seed);
			scene.Run("tap");
			scene.Run("wait 0.3");
			return scene;
		}

		/// <summary>What the action prints on standard output.</summary>
		public static string Printed(Action action)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter();
			Console.SetOut(output);
			try { action(); }
			finally { Console.SetOut(console); }
			return output.ToString();
		}
	}
}
