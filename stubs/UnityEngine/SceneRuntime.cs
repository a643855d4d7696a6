// Stand-in for the Unity engine's player loop and 2D physics: not the engine, a plain frame loop
// that sends the scripts their messages, moves rigidbodies and sends box trigger messages.
// Its public members are stand-in only: the host calls them where Unity itself would act.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs a fixed-step frame loop in place of the engine. Each Frame turns the stored mouse state
	/// into Input, sends Start, runs FixedUpdate and a physics step as often as scaled time allows,
	/// then runs Update and any due Invoke timers, and destroys queued objects last. Clone raises
	/// the building counter so that Refresh skips the copy until the copy is complete.
	/// </summary>
	public static class SceneRuntime
	{
		public const float Step = 0.02f;

		internal class Timer { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static float fixedTime;
		static bool mousePressed, mouseWasPressed;
		static Vector3 mouseAt;
		static int building;

		/// <summary>Stand-in only: the mouse button and position that the next frame reads.</summary>
		public static void SetMouse(bool pressed, Vector3 position) { mousePressed = pressed; mouseAt = position; }

		/// <summary>Stand-in only: what loading a scene does, every object not kept on load is destroyed.</summary>
		public static void LoadScene()
		{
			foreach (GameObject root in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
				Object.Destroy(root);
			FlushDestroyed();
			// Loading resets Time.timeScale to 1 here, whereas Unity keeps the time scale across
			// scene loads.
			Time.timeScale = 1;
			mousePressed = mouseWasPressed = false;
		}

		/// <summary>Stand-in only: the player leaving (true) or coming back to (false) the game.</summary>
		public static void SendApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Live()) Send(mb, "OnApplicationPause", paused);
		}

		/// <summary>Stand-in only: runs one frame.</summary>
		public static void Frame()
		{
			Input.down = mousePressed && !mouseWasPressed;
			Input.up = !mousePressed && mouseWasPressed;
			mouseWasPressed = mousePressed;
			Input.mousePosition = mouseAt;
			// Every frame lasts exactly Step of unscaled time here, unlike Unity, whose frame time
			// varies.
			Time.unscaledTime += Step;

			List<MonoBehaviour> frame = Live();
			foreach (MonoBehaviour mb in frame.Where(b => !b.started))
			{
				mb.started = true;
				Send(mb, "Start");
			}

			fixedTime += Step * Time.timeScale;
			while (fixedTime >= Step - 1e-5f)
			{
				fixedTime -= Step;
				Time.deltaTime = Step;
				foreach (MonoBehaviour mb in frame.Where(b => b.live)) Send(mb, "FixedUpdate");
				PhysicsStep();
			}

			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in frame.Where(b => b.live)) Send(mb, "Update");

			foreach (Timer timer in invokes.Where(t => t.due <= Time.time).ToList())
			{
				invokes.Remove(timer);
				if (timer.target) Send(timer.target, timer.method);
			}
			FlushDestroyed();
		}

		static List<MonoBehaviour> Live() { return behaviours.Where(b => b.live).ToList(); }

		/// <summary>Sends Awake to components that become active in the hierarchy, and OnEnable or OnDisable.</summary>
		internal static void Refresh(GameObject root)
		{
			if (building > 0) return;
			foreach (MonoBehaviour mb in Tree(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				bool active = mb.gameObject.activeInHierarchy;
				if (active && !mb.awoken)
				{
					mb.awoken = true;
					Send(mb, "Awake");
				}
				bool live = active && mb.enabled && !mb.destroyed;
				if (live == mb.live) continue;
				mb.live = live;
				Send(mb, live ? "OnEnable" : "OnDisable");
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		/// <summary>Calls a message method, private ones too, the way Unity does: an exception is logged.</summary>
		internal static void Send(MonoBehaviour target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(mi => mi.Name == method && mi.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		/// <summary>Instantiate: a deep copy whose fields that pointed inside the original point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy = CopyTree(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			building--;
			Refresh(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
			copy.SetActive(original.activeSelf);
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object inside) ? inside : o;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		static void PhysicsStep()
		{
			List<GameObject> active = objects.Where(g => g.activeInHierarchy).ToList();
			// Bodies move by their velocity alone here, with no gravity and no collision response,
			// unlike a dynamic Rigidbody2D in Unity.
			foreach (Rigidbody2D body in active.Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null))
				body.transform.position = body.transform.position + (Vector3)(body.velocity * Step);

			List<BoxCollider2D> boxes = active.SelectMany(g => g.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			// Any overlapping pair of enabled boxes where one has a rigidbody gets trigger
			// messages here, with no trigger flag checked, whereas Unity sends trigger messages
			// only when one of the colliders is a trigger.
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].rigidbody2D != null || boxes[j].rigidbody2D != null) && boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var pair in touching.Where(p => !now.Contains(p) && Live(p)).ToList()) Trigger(pair, "OnTriggerExit2D");
			foreach (var pair in now) Trigger(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Live((Collider2D a, Collider2D b) pair)
		{
			return pair.a.enabled && pair.b.enabled && pair.a.gameObject.activeInHierarchy && pair.b.gameObject.activeInHierarchy;
		}

		static void Trigger((Collider2D a, Collider2D b) pair, string message)
		{
			if (!Live(pair)) return;
			pair.a.gameObject.SendMessage(message, pair.b);
			pair.b.gameObject.SendMessage(message, pair.a);
		}

		static void FlushDestroyed()
		{
			List<Object> doomed = pendingDestroy.ToList();
			pendingDestroy.Clear();
			// No OnDestroy message is sent here, whereas Unity sends it to destroyed behaviours.
			foreach (Object o in doomed)
			{
				if (o.destroyed) continue;
				if (o is GameObject go)
				{
					go.SetActive(false);
					go.transform.parent = null;
					foreach (GameObject g in Tree(go).ToList()) Remove(g);
				}
				else if (o is Component c)
				{
					c.gameObject.components.Remove(c);
					Forget(c);
				}
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) Forget(c);
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb) behaviours.Remove(mb);
		}
	}
}
