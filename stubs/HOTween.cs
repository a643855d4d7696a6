// Stand-in for the HOTween tweening library (Holoville.HOTween): tweens a Vector3 property of an
// object towards an end value over scaled time, updated every frame by an object of its own.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutQuad }

	public static class HOTween
	{
		class Tween
		{
			public object target;
			public PropertyInfo property;
			public Vector3 from, to;
			public float duration, elapsed;
			public bool isRelative, started;
			public EaseType ease;
		}

		class Updater : MonoBehaviour
		{
			void Update()
			{
				foreach (Tween tween in tweens.ToArray())
				{
					if (tween.target is Object o && !o) { tweens.Remove(tween); continue; }
					tween.elapsed += Time.deltaTime;
					if (tween.elapsed < 0) continue;
					if (!tween.started)
					{
						tween.started = true;
						tween.from = (Vector3)tween.property.GetValue(tween.target);
						if (tween.isRelative) tween.to = tween.from + tween.to;
					}
					float t = tween.duration <= 0 ? 1 : System.Math.Min(1, tween.elapsed / tween.duration);
					if (tween.ease == EaseType.EaseOutQuad) t = 1 - (1 - t) * (1 - t);
					tween.property.SetValue(tween.target, tween.from + (tween.to - tween.from) * t);
					if (tween.elapsed >= tween.duration) tweens.Remove(tween);
				}
			}
		}

		static readonly List<Tween> tweens = new List<Tween>();
		static GameObject updater;

		public static void To(object target, float duration, string propertyName, object endValue)
		{
			To(target, duration, propertyName, endValue, false, EaseType.EaseOutQuad, 0);
		}

		public static void To(object target, float duration, string propertyName, object endValue, bool isRelative, EaseType easeType, float delay)
		{
			if (!updater)
			{
				updater = new GameObject("HOTween");
				updater.AddComponent<Updater>();
				Object.DontDestroyOnLoad(updater);
			}
			// Only Vector3 properties can be tweened here, since both values are cast to Vector3,
			// and nothing is returned; HOTween itself tweens other types and returns the Tweener.
			tweens.Add(new Tween
			{
				target = target, property = target.GetType().GetProperty(propertyName), to = (Vector3)endValue,
				isRelative = isRelative, duration = duration, elapsed = -delay, ease = easeType
			});
		}

		public static void Kill() { tweens.Clear(); }
	}
}
