/*
 * Load rebuilds the game scene in code: it gives every sound path a silent clip, builds the
 * animal, log and crocodile prefabs and the row templates under two holders that are never
 * activated, and then builds four roots (camera, main, interface, engine). The Build methods run
 * in that order and fill this object's fields, which later steps read: BuildEngine hands the
 * engine the ftu and score label made by BuildInterface. All four roots are activated together
 * only once every field is wired. Run and Frames then drive SceneRuntime frame by frame, setting
 * the mouse state for drags and sending messages or pause events for the other commands.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Does what loading the game's Unity scene does: creates the objects and prefabs that the scripts
	/// expect, fills their fields while they are inactive, then activates them. Art and sound are
	/// blank placeholders. Run plays one typed command.
	/// </summary>
	public class GameScene
	{
		static readonly Vector3 ScreenCenter = new Vector3(160, 240, 0);
		/// <summary>
		/// Each non-tap drag moves 40 units a frame for 4 frames, so it ends 160 units from
		/// ScreenCenter; for example, right ends at (320, 240).
		/// </summary>
		const float DragStep = 40;
		const int DragFrames = 4;

		public Engine engine;
		public BackgroundScript background;
		public PurplzScript purplz;
		public Main main;
		public GameView gameView;
		public UILabel scoreTxt;
		public GameObject ftu;
		public Camera mainCamera;
		public UIPopupList languages;

		public static GameScene Load()
		{
			SceneRuntime.LoadScene();
			var scene = new GameScene();
			// Every public static field of Sounds must hold a string path, because the cast
			// requires it; each one is registered as a half-second silent clip under that path.
			foreach (FieldInfo sound in typeof(Sounds).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				string path = (string)sound.GetValue(null);
				Resources.Register(path, new AudioClip(path, 0.5f));
			}
			GameObject prefabs = Inactive("prefabs");
			foreach (string name in new[] { "Elephant", "Zebra", "Girafe", "Lion" })
				Prefab(prefabs, name, "Splashable", name == "Elephant" ? 1.8f : 1.2f, 0.6f, name == "Lion" ? 1.6f : 1f);
			Prefab(prefabs, "Log", "Movable", 2.4f, 1f, 0.8f);
			Prefab(prefabs, "Croco", "Movable", 2.4f, 1f, 1f);

			GameObject templates = Inactive("templates");
			// The array initializer runs left to right, which BuildEngine relies on: it reads ftu
			// and scoreTxt, which BuildInterface has to set first.
			var roots = new[]
			{
				scene.BuildCamera(), scene.BuildMain(), scene.BuildInterface(), scene.BuildEngine(templates)
			};
			// The roots are activated only here, after all their fields and children are set.
			foreach (GameObject root in roots) root.SetActive(true);
			return scene;
		}

		/// <summary>
		/// tap; up, down, left, right (press, a drag of a few frames, release); wait S (seconds of
		/// frames); tracking JSON; pause; resume; language NAME.
		/// </summary>
		public void Run(string command)
		{
			// A count of 2 keeps everything after the first space as one argument, so tracking
			// JSON may contain spaces; wait, tracking and language expect that argument to be
			// present.
			string[] words = command.Trim().Split(' ', 2);
			switch (words[0])
			{
				case "tap": Drag(0, 0); break;
				case "up": Drag(0, 1); break;
				case "down": Drag(0, -1); break;
				case "left": Drag(-1, 0); break;
				case "right": Drag(1, 0); break;
				// The seconds are divided by SceneRuntime.Step and rounded to whole frames.
				// Math.Round rounds halves to even, so 2.5 steps gives 2 frames. The invariant
				// culture makes "0.5" parse the same way on every locale.
				case "wait": Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / SceneRuntime.Step)); break;
				case "tracking": main.gameObject.SendMessage("OnTrackingRetrieved", words[1]); break;
				case "pause": SceneRuntime.SendApplicationPause(true); break;
				case "resume": SceneRuntime.SendApplicationPause(false); break;
				case "language":
					// Setting the value runs the popup's onChange handlers. The printed language
					// stays unchanged when the name is not one of Localization's known languages.
					languages.value = words[1];
					Console.WriteLine("language: " + Localization.language);
					break;
				default: Console.WriteLine("unknown command: " + command); break;
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) SceneRuntime.Frame();
		}

		/// <summary>
		/// A tap presses and releases at ScreenCenter on two frames; a swipe adds four moving
		/// frames in between, six frames in all.
		/// </summary>
		static void Drag(int dx, int dy)
		{
			Vector3 at = ScreenCenter;
			SceneRuntime.SetMouse(true, at);
			SceneRuntime.Frame();
			int frames = dx == 0 && dy == 0 ? 0 : DragFrames;
			for (int i = 0; i < frames; i++)
			{
				// The position accumulates: up gives y = 280, 320, 360, then 400 at release.
				at = at + new Vector3(dx, dy, 0) * DragStep;
				SceneRuntime.SetMouse(true, at);
				SceneRuntime.Frame();
			}
			SceneRuntime.SetMouse(false, at);
			SceneRuntime.Frame();
		}

		GameObject BuildCamera()
		{
			GameObject go = Inactive("Main Camera");
			go.tag = "MainCamera";
			mainCamera = go.AddComponent<Camera>();
			mainCamera.orthographicSize = 6;
			CameraShake shake = go.AddComponent<CameraShake>();
			shake.shake = 0.5f;
			// The shake component starts disabled.
			shake.enabled = false;
			return go;
		}

		GameObject BuildMain()
		{
			GameObject go = Inactive("main");
			main = go.AddComponent<Main>();
			main.NavigationCamera = Child(go, "navigationCamera").AddComponent<Camera>();
			return go;
		}

		GameObject BuildInterface()
		{
			GameObject go = Inactive("interface");
			ftu = Child(go, "ftu");
			scoreTxt = Child(go, "score").AddComponent<UILabel>();
			gameView = Child(go, "gameView").AddComponent<GameView>();
			gameView.scoreTxt = Child(gameView.gameObject, "finalScore").AddComponent<UILabel>();
			GameObject popup = Child(go, "language");
			languages = popup.AddComponent<UIPopupList>();
			languages.items.Add("English");
			popup.AddComponent<LanguageSelection>();
			return go;
		}

		GameObject BuildEngine(GameObject templates)
		{
			GameObject go = Inactive("engine");
			engine = go.AddComponent<Engine>();
			engine.camera = Child(go, "camera");
			background = Child(engine.camera, "background").AddComponent<BackgroundScript>();

			GameObject earth = Child(templates, "earth");
			// Only the earth template is flagged isEarth.
			earth.AddComponent<Earthline>().isEarth = true;
			Child(earth, "LineEarth1");
			Child(earth, "LineEarth2");

			GameObject water = Child(templates, "water");
			water.AddComponent<WaterLine>();
			Child(water, "rive");
			GameObject river = Child(water, "river");
			river.tag = "Water";
			// The river is tagged Water, and its box is 12 wide and 0.8 high.
			river.AddComponent<BoxCollider2D>().size = new Vector2(12, 0.8f);

			GameObject safe = Child(templates, "safe");
			SafeLine safeLine = safe.AddComponent<SafeLine>();
			safeLine.bridges = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				safeLine.bridges[i] = Child(safe, "bridge" + i);
				// The five bridges sit at x = -2, -1, 0, 1 and 2 tiles, centred on the safe row.
				safeLine.bridges[i].transform.localPosition = new Vector3((i - 2) * Engine.tileSize, 0, 0);
				safeLine.bridges[i].AddComponent<SpriteRenderer>();
			}
			background.earth = earth;
			background.water = water;
			background.safe = safe;

			// The hero is a child of the background, so its world position follows the
			// background's.
			GameObject hero = Child(background.gameObject, "hero");
			purplz = hero.AddComponent<PurplzScript>();
			purplz.animator = hero.AddComponent<Animator>();
			hero.AddComponent<Rigidbody2D>();
			hero.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
			GameObject body = Child(hero, "purplz");
			body.AddComponent<SpriteRenderer>();
			Child(body, "eyes");

			engine.purplz = purplz;
			engine.background = background;
			engine.ftu = ftu;
			engine.scoreTxt = scoreTxt;
			return go;
		}

		/// <summary>
		/// The collider is size wide and height high, and the prefab is registered under "Prefabs/"
		/// plus its name. It lives under the inactive prefabs holder, so it is never active in the
		/// hierarchy itself.
		/// </summary>
		static void Prefab(GameObject holder, string name, string tag, float size, float height, float speed)
		{
			GameObject go = Child(holder, name);
			go.tag = tag;
			AnimalScript animal = go.AddComponent<AnimalScript>();
			animal.size = size;
			animal.speed = speed;
			go.AddComponent<Rigidbody2D>();
			go.AddComponent<BoxCollider2D>().size = new Vector2(size, height);
			Child(go, "sprite").AddComponent<SpriteRenderer>();
			Resources.Register("Prefabs/" + name, go);
		}

		/// <summary>
		/// The object is switched off right after creation, so it and any children added to it stay
		/// inactive in the hierarchy until SetActive(true).
		/// </summary>
		static GameObject Inactive(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// The child is active itself, but it counts as active in the hierarchy only when its
		/// parent does.
		/// </summary>
		static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}
	}
}
