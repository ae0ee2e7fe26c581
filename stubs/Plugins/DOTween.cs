// Stand-in for DOTween (DG.Tweening): sequences of intervals and callbacks, and a position shake,
// run in game time by the engine stand-in's frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback onComplete;

		internal float elapsed;

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		// Moves the tween on by dt; true when it has ended.
		internal abstract bool Advance(float dt);
	}

	public sealed class Sequence : Tween
	{
		readonly List<(float interval, TweenCallback callback)> steps = new List<(float, TweenCallback)>();

		int next;

		float due;

		public Sequence AppendInterval(float interval)
		{
			steps.Add((interval, null));
			return this;
		}

		public Sequence AppendCallback(TweenCallback callback)
		{
			steps.Add((0, callback));
			return this;
		}

		internal override bool Advance(float dt)
		{
			elapsed += dt;
			while (next < steps.Count && elapsed + 1e-4f >= due + steps[next].interval)
			{
				due += steps[next].interval;
				TweenCallback callback = steps[next++].callback;
				if (callback != null) callback();
			}
			return next >= steps.Count;
		}
	}

	public sealed class Tweener : Tween
	{
		internal Transform target;

		internal Vector3 origin;

		internal float duration, strength;

		internal override bool Advance(float dt)
		{
			elapsed += dt;
			if (target == null || elapsed >= duration) return true;
			target.position = origin + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength));
			return false;
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence() { return TweenRunner.Add(new Sequence()); }
	}

	public static class ShortcutExtensions
	{
		// Moves the transform at random within strength for duration; vibrato and randomness are not used.
		public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness)
		{
			return TweenRunner.Add(new Tweener { target = target, origin = target.position, duration = duration, strength = strength });
		}
	}

	// A hidden object kept across levels whose Update runs the tweens.
	class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;

		static readonly List<Tween> tweens = new List<Tween>();

		internal static T Add<T>(T tween) where T : Tween
		{
			if (runner == null)
			{
				tweens.Clear();
				runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
				DontDestroyOnLoad(runner.gameObject);
			}
			tweens.Add(tween);
			return tween;
		}

		void Update()
		{
			foreach (Tween tween in tweens.ToList())
			{
				if (!tween.Advance(Time.deltaTime)) continue;
				tweens.Remove(tween);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}
