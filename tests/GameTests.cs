using System.Linq;
using System.Reflection;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GameTests
	{
		/// <summary>
		/// The expectations below treat index 3 as the hero's starting row and index 4 as the row
		/// ahead.
		/// </summary>
		static Line Row(GameScene scene, int index) { return scene.background.usedLines[index].GetComponent<Line>(); }

		/// <summary>
		/// A row of the given type built by the game's own createLine, laid over the empty row
		/// ahead of the hero.
		/// </summary>
		static Line RowAhead(GameScene scene, string family, string type)
		{
			// The two-string overload is picked by its signature, because a parameterless
			// createLine also exists, as NewRowsFollowCreateLinesRules shows.
			MethodInfo createLine = typeof(BackgroundScript).GetMethod("createLine", BindingFlags.Instance | BindingFlags.NonPublic,
				new[] { typeof(string), typeof(string) });
			var line = (GameObject)createLine.Invoke(scene.background, new object[] { family, type });
			// Row 4's height puts the new row directly ahead of the hero, who starts on row 3.
			line.transform.localPosition = Row(scene, 4).transform.localPosition;
			return line.GetComponent<Line>();
		}

		/// <summary>The hero lost with this sound, and GameView showed the final score.</summary>
		static void AssertLost(GameScene scene, string printed, string sound, int score)
		{
			Assert.True(scene.purplz.isLosing);
			Assert.Contains("sound: " + sound, printed);
			Assert.Contains("label finalScore: " + score, printed);
		}

		[Fact]
		public void StartBuildsTheRowsAndWaitsFrozenUntilTheFirstPress()
		{
			GameScene scene = null;
			// Loading runs inside Printed so that the sounds started in the first frame are
			// captured.
			string printed = Scenes.Printed(() => scene = Scenes.Loaded());

			// With the default seed of 1 the layout is fixed: indexes 7 and 9 are safe rows, and
			// earth rows 6 and 8 carry the elephant and zebra types.
			Assert.Equal(new[] { "earth", "earth", "earth", "earth", "earth", "earth", "earth", "safe", "earth", "safe" },
				scene.background.usedLines.Select(l => l.GetComponent<Line>().family));
			Assert.Equal("elephant", Row(scene, 6).type);
			Assert.Equal("zebra", Row(scene, 8).type);
			Assert.Contains("sound: Sounds/ambiant (loop)", printed);
			Assert.Matches("sound: Sounds/(elephant|zebre|lion)", printed);
			// Time stays frozen until the first press, so 50 frames later the hero is still on row
			// 3.
			Assert.Equal(0, Time.timeScale);
			GameScene.Frames(50);
			Assert.Equal(Row(scene, 3).transform.localPosition.y, scene.purplz.transform.localPosition.y);

			// The first tap hides ftu, restores the time scale to 1 and adds a MouseGesture to the
			// engine.
			scene.Run("tap");
			Assert.False(scene.ftu.activeSelf);
			Assert.Equal(1, Time.timeScale);
			Assert.NotNull(scene.engine.GetComponent<MouseGesture>());
		}

		[Fact]
		public void ForwardScoresEachNewRowAndRowsWalkedBackAreWalkedAgainWithoutScoring()
		{
			GameScene scene = Scenes.Started();
			// The 0.3-second wait lets the step finish before the score and position are read.
			string printed = Scenes.Printed(() => { scene.Run("up"); scene.Run("wait 0.3"); });
			Assert.Contains("sound: Sounds/step", printed);
			Assert.Equal("1", scene.scoreTxt.text);
			Assert.Equal(Row(scene, 4).transform.localPosition.y, scene.purplz.transform.localPosition.y);

			scene.Run("down");
			scene.Run("wait 0.3");
			Assert.Equal(Row(scene, 3).transform.localPosition.y, scene.purplz.transform.localPosition.y);
			// Stepping back onto row 4, already reached, leaves the score at 1; the tap then
			// reaches a new row and scores 2.
			scene.Run("up");
			Assert.Equal(1, scene.engine.Score);
			scene.Run("tap");
			Assert.Equal(2, scene.engine.Score);
			Assert.Equal("2", scene.scoreTxt.text);
		}

		[Fact]
		public void LanesReachBothOuterLanesAndAreRefusedIntoABlockedTile()
		{
			GameScene scene = Scenes.Started();
			scene.Run("left");
			scene.Run("left");
			// Lanes run from -2 to 2, so a third left press is refused and x stays at -2 tile
			// sizes.
			Assert.Equal(-2, scene.purplz.Tile);
			scene.Run("left");
			Assert.Equal(-2, scene.purplz.Tile);
			Assert.Equal(-2 * Engine.tileSize, scene.purplz.transform.localPosition.x, 3);
			for (int i = 0; i < 5; i++) scene.Run("right");
			Assert.Equal(2, scene.purplz.Tile);

			// availableTiles is indexed by lane + 2: from lane 2 a left move targets lane 1, which
			// is index 3, and an up move targets index 4 of row 4, so blocking either refuses the
			// move and the score stays 0.
			Row(scene, 3).availableTiles[3] = false;
			scene.Run("left");
			Assert.Equal(2, scene.purplz.Tile);
			Row(scene, 4).availableTiles[4] = false;
			scene.Run("up");
			Assert.Equal(0, scene.engine.Score);
		}

		[Fact]
		public void RowsScrollAndAreReplacedAnimalsWalkAndAreRecycledAndDifficultyRises()
		{
			GameScene scene = Scenes.Started();
			Transform elephant = Row(scene, 6).GetComponentInChildren<AnimalScript>().transform;
			float lowest = elephant.localPosition.x;
			bool recycled = false;
			// 500 frames of 0.02 s make 10 seconds of play at time scale 1.
			for (int i = 0; i < 500; i++)
			{
				float before = elephant.localPosition.x;
				GameScene.Frames(1);
				// The elephant walks toward negative x, so any jump to a larger x means it was put
				// back at the start of its path.
				recycled |= elephant.localPosition.x > before;
				lowest = System.Math.Min(lowest, elephant.localPosition.x);
			}
			Assert.True(lowest < -4 * Engine.tileSize);
			Assert.True(recycled);
			Assert.True(scene.engine.camera.transform.localPosition.y < -8);
			var rows = scene.background.usedLines;
			// After scrolling there are still 10 rows, in order and exactly one tile apart, and
			// the lowest row lies above one tile.
			Assert.Equal(10, rows.Count);
			Assert.True(rows[0].transform.localPosition.y > Engine.tileSize);
			for (int i = 1; i < rows.Count; i++)
				Assert.Equal(Engine.tileSize, rows[i].transform.localPosition.y - rows[i - 1].transform.localPosition.y, 3);

			// probaZones is max(15, 20 - score / 10) with integer division: a score of 9 gives 20,
			// 10 gives 19, and 50 or more gives 15.
			for (int score = 1; score <= 70; score++)
			{
				scene.engine.Score = score;
				Assert.Equal(System.Math.Max(15, 20 - score / 10), scene.background.probaZones);
			}
		}

		[Fact]
		public void NewRowsFollowCreateLinesRules()
		{
			GameScene scene = Scenes.Loaded(5);
			MethodInfo createLine = typeof(BackgroundScript).GetMethod("createLine", BindingFlags.Instance | BindingFlags.NonPublic, System.Type.EmptyTypes);
			MethodInfo disposeLine = typeof(BackgroundScript).GetMethod("disposeLine", BindingFlags.Instance | BindingFlags.NonPublic);
			var lines = scene.background.usedLines;
			int riversOfTwo = 0;
			// Each round drops the bottom row and builds a new one, so lines stays at 10 and the
			// newest rows show the rules: no two safe rows together, no repeated type, and no
			// three water rows together.
			for (int i = 0; i < 300; i++)
			{
				disposeLine.Invoke(scene.background, new object[] { lines[0] });
				createLine.Invoke(scene.background, null);
				Line last = lines[lines.Count - 1].GetComponent<Line>(), previous = lines[lines.Count - 2].GetComponent<Line>();
				Assert.False(last.family == Line.FAMILY_SAFE && previous.family == Line.FAMILY_SAFE);
				Assert.NotEqual(previous.type, last.type);
				bool twoWaters = last.family == Line.FAMILY_WATER && previous.family == Line.FAMILY_WATER;
				Assert.False(twoWaters && lines[lines.Count - 3].GetComponent<Line>().family == Line.FAMILY_WATER);
				if (twoWaters) riversOfTwo++;
			}
			Assert.True(riversOfTwo > 0);
			Assert.Equal(10, lines.Count);
		}

		[Fact]
		public void ALogCarriesTheHeroAndDriftingOffTheLeftEdgeDropsItIntoTheWater()
		{
			GameScene scene = Scenes.Started();
			Line river = RowAhead(scene, "water", "log");
			// The hero is set on the log nearest x = 0 so that it rides that log once the row is
			// entered.
			AnimalScript log = river.GetComponentsInChildren<AnimalScript>().OrderBy(a => System.Math.Abs(a.transform.localPosition.x)).First();
			scene.purplz.transform.localPosition = new Vector3(log.transform.localPosition.x, scene.purplz.transform.localPosition.y, 1);
			GameScene.Frames(1);
			// CurrentLine is set by hand because the hero never stepped onto this row through a
			// move.
			scene.engine.CurrentLine = river;
			river.pop();
			scene.Run("wait 0.3");
			Assert.Same(log, scene.purplz.movable);
			float x = scene.purplz.transform.localPosition.x;
			scene.Run("wait 0.5");
			// Riding moves the hero left at the log's speed, so after 0.5 s it is 0.5 * speed to
			// the left, checked to one decimal.
			Assert.Equal(x - 0.5f * log.speed, scene.purplz.transform.localPosition.x, 1);
			Assert.False(scene.purplz.isLosing);

			// Eight more seconds carry the log off the left edge, where its scale drops to zero
			// and the hero falls in with score 0.
			string printed = Scenes.Printed(() => scene.Run("wait 8"));
			Assert.Equal(Vector3.zero, log.transform.localScale);
			AssertLost(scene, printed, Sounds.PLOUF, 0);
		}

		[Fact]
		public void FallingInTheWaterLoses()
		{
			GameScene scene = Scenes.Started();
			Line river = RowAhead(scene, "water", "croco");
			var crocos = river.GetComponentsInChildren<AnimalScript>();
			// Takes the first lane from -2 to 2 whose centre is more than 1.5 units from every
			// crocodile, so the hero stands in open water.
			int lane = Enumerable.Range(-2, 5).First(t => crocos.All(c => System.Math.Abs(c.transform.localPosition.x - t * Engine.tileSize) > 1.5f));
			scene.purplz.move(lane);
			scene.engine.CurrentLine = river;
			string printed = Scenes.Printed(() => scene.Run("wait 2.5"));
			AssertLost(scene, printed, Sounds.PLOUF, 0);
		}

		[Fact]
		public void HitByAnAnimalLoses()
		{
			GameScene scene = Scenes.Started();
			string printed = Scenes.Printed(() =>
			{
				// Three steps reach row 6, the elephant's row, and three more seconds let the
				// elephant hit the hero, who has scored 3.
				for (int i = 0; i < 3; i++) { scene.Run("up"); scene.Run("wait 0.3"); }
				scene.Run("wait 3");
			});
			AssertLost(scene, printed, Sounds.IMPACT, 3);
		}

		[Fact]
		public void LeftBehindByTheViewShakesTheCameraAndLoses()
		{
			GameScene scene = Scenes.Started();
			// Standing still for 16 s lets the view leave the hero behind; the engine object is
			// then destroyed, so its Unity null check is true.
			string printed = Scenes.Printed(() => scene.Run("wait 16"));
			Assert.True(scene.mainCamera.GetComponent<CameraShake>().enabled);
			Assert.Contains("label finalScore: 0", printed);
			Assert.True(scene.engine == null);
		}
	}
}
