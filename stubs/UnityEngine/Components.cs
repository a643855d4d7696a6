// Stand-in for the Unity engine's built-in components (UnityEngine): cameras, sound, 2D physics
// and sprites hold their state only. Nothing is drawn; each sound that starts is printed.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in SceneRuntime.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return camera;
				}
				return null;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>Stand-in only: a clip of silence of this length.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		private bool playing;
		private float startedAt;

		/// <summary>Plays for the clip's length, in real time, unless it loops.</summary>
		public bool isPlaying
		{
			get { return playing && !destroyed && clip && (loop || Time.unscaledTime - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.unscaledTime;
			if (clip) Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
		}

		public void Stop() { playing = false; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		/// <summary>The box in world space: size times world scale, so a zero scale has no box.</summary>
		Vector2 WorldSize
		{
			get { Vector3 scale = transform.lossyScale; return new Vector2(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y)); }
		}

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			Vector2 sa = WorldSize, sb = other.WorldSize;
			return sa.x * sa.y > 0 && sb.x * sb.y > 0
				&& Math.Abs(a.x - b.x) < (sa.x + sb.x) / 2 && Math.Abs(a.y - b.y) < (sa.y + sb.y) / 2;
		}
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder;
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void SetBool(string name, bool value) { }
	}
}
