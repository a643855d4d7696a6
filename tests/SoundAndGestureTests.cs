using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SoundAndGestureTests
	{
		[Fact]
		public void AudioEnginePlaysMutesStopsAndRemovesFinishedSounds()
		{
			Scenes.Loaded();
			AudioEngine audio = AudioEngine.Instance;
			audio.MuteSound = true;
			string printed = Scenes.Printed(() => audio.PlaySound(Sounds.STEP));
			Assert.Contains("sound: Sounds/step (muted)", printed);
			Assert.All(audio.fxChannel, source => Assert.True(source.mute));
			audio.MuteSound = false;
			Assert.All(audio.fxChannel, source => Assert.False(source.mute));

			audio.Play(Sounds.LION);
			Assert.True(audio.GetSound(Sounds.LION));
			printed = Scenes.Printed(() =>
			{
				audio.Play(Sounds.ZEBRA, true, "music");
				audio.PlayMusic(Sounds.ZEBRA);
			});
			Assert.Single(printed.Split('\n'), line => line.StartsWith("sound: Sounds/zebre"));
			Assert.True(audio.music.isPlaying);
			Assert.False(audio.GetSound(Sounds.ZEBRA));

			audio.StopSound(Sounds.LION);
			GameScene.Frames(1);
			Assert.False(audio.GetSound(Sounds.LION));
			Assert.True(audio.GetSound(Sounds.STEP));
			GameScene.Frames(30);
			Assert.False(audio.GetSound(Sounds.STEP));
			Assert.True(audio.GetSound(Sounds.AMBIANT));

			audio.stopAllSounds();
			Assert.Empty(audio.fxChannel);
			Assert.False(audio.GetSound(Sounds.AMBIANT));
			Assert.False(audio.GetSound("Sounds/never-played"));
		}

		[Fact]
		public void MouseGestureRecognisesTheFourDirectionsAndATap()
		{
			GameScene scene = Scenes.Started();
			MouseGesture gesture = scene.engine.GetComponent<MouseGesture>();
			var seen = new List<string>();
			gesture.OnGestureEvent = e => { if (e.Type == GestureEvent.GESTURE_MATCH) seen.Add(e.Datas); };
			foreach (string command in new[] { "up", "down", "left", "right", "tap" }) scene.Run(command);
			Assert.Equal(new[] { "U", "B", "L", "R", "TAP" }, seen);
		}

		/// <summary>Presses, drags by (dx, dy) pixels on each of the frames, releases.</summary>
		static List<GestureEvent> Drag(MouseGesture gesture, int frames, int dx, int dy)
		{
			var events = new List<GestureEvent>();
			gesture.OnGestureEvent = e => { if (e.Type != GestureEvent.CAPTURING) events.Add(e); };
			var at = new Vector3(100, 100, 0);
			SceneRuntime.SetMouse(true, at);
			GameScene.Frames(1);
			for (int i = 0; i < frames; i++)
			{
				at = at + new Vector3(dx, dy, 0);
				SceneRuntime.SetMouse(true, at);
				GameScene.Frames(1);
			}
			SceneRuntime.SetMouse(false, at);
			GameScene.Frames(1);
			return events;
		}

		[Fact]
		public void MouseGestureMatchingBranches()
		{
			Scenes.Loaded();
			Time.timeScale = 1;
			MouseGesture gesture = new GameObject("gestures").AddComponent<MouseGesture>();
			gesture.AddGesture("U", "6");
			GameScene.Frames(1);

			// A long drag the other way costs more than the fiability allows.
			Assert.Equal(GestureEvent.GESTURE_NO_MATCH, Drag(gesture, 12, 0, -40).Last().Type);
			// Of the gestures under the fiability the cheapest wins, and a tie keeps the first added.
			gesture.AddGesture("R", "0");
			GestureEvent match = Drag(gesture, 4, 30, 30).Last();
			Assert.Equal(new[] { GestureEvent.GESTURE_MATCH, "U", "4" }, new[] { match.Type, match.Datas, match.Fiability.ToString() });
			// A single move matches its direction, and a press without a move is a tap.
			Assert.Equal("R", Drag(gesture, 1, 40, 0).Last().Datas);
			Assert.Equal(GestureEvent.GESTURE_TAP, Drag(gesture, 0, 0, 0).Last().Type);

			gesture.AddGesture("TAP", ".");
			Assert.Equal(new[] { GestureEvent.START_CAPTURE, GestureEvent.STOP_CAPTURE, GestureEvent.GESTURE_MATCH },
				Drag(gesture, 0, 0, 0).Select(e => e.Type));
			// A drag that matches nothing is no tap, though the tap pattern was added last.
			Assert.Equal(GestureEvent.GESTURE_NO_MATCH, Drag(gesture, 12, -30, -30).Last().Type);
		}
	}
}
