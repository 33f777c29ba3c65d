// Stand-in for the LeanTween library, written from its callers here: tweens run linearly on engine
// time, from where the value is when the delay ends to the target; eases are not modelled.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { easeOutBack, easeInOutBack }

public class LTDescr {
	internal float delay, time, elapsed;
	internal Func<Action<float>> begin;
	Action<float> apply;

	public LTDescr setDelay(float delay) {
		this.delay = delay;
		return this;
	}

	public LTDescr setEase(LeanTweenType easeType) => this;

	public LTDescr setEaseSpring() => this;

	/// <summary>
	/// Advances the tween; true once it has reached its end.
	/// </summary>
	internal bool Tick(float dt) {
		elapsed += dt;
		if (elapsed < delay) return false;
		apply ??= begin();
		float fraction = time > 0 ? MathF.Min(1, (elapsed - delay) / time) : 1;
		apply(fraction);
		return fraction >= 1;
	}
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) => Position(rectTrans, p => to, time);
	public static LTDescr moveX(RectTransform rectTrans, float to, float time) => Position(rectTrans, p => new Vector3(to, p.y, p.z), time);
	public static LTDescr moveY(RectTransform rectTrans, float to, float time) => Position(rectTrans, p => new Vector3(p.x, to, p.z), time);

	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) =>
		Tween(() => rectTrans.localScale, s => rectTrans.localScale = s, s => to, time);

	public static LTDescr rotateAround(RectTransform rectTrans, Vector3 axis, float add, float time) =>
		Tween(() => rectTrans.eulerAngles, r => rectTrans.eulerAngles = r, r => r + axis * add, time);

	public static LTDescr alpha(RectTransform rectTrans, float to, float time) {
		Image image = rectTrans.GetComponent<Image>();
		return Add(time, () => {
			float from = image.color.a;
			return f => image.color.a = from + (to - from) * f;
		});
	}

	public static LTDescr delayedCall(float delayTime, Action callback) => Add(0, () => f => callback()).setDelay(delayTime);

	/// <summary>
	/// The object argument is ignored in this stub, unlike LeanTween, which ties the delayed call
	/// to that object.
	/// </summary>
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) => delayedCall(delayTime, callback);

	internal static void Tick(float dt) {
		foreach (LTDescr tween in tweens.ToArray()) {
			bool done = true;
			Engine.Guard(() => done = tween.Tick(dt));
			if (done) tweens.Remove(tween);
		}
	}

	internal static void Clear() => tweens.Clear();

	static LTDescr Position(RectTransform rectTrans, Func<Vector3, Vector3> target, float time) =>
		Tween(() => rectTrans.position, p => rectTrans.position = p, target, time);

	static LTDescr Tween(Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> target, float time) => Add(time, () => {
		Vector3 from = get(), to = target(from);
		return f => set(from + (to - from) * f);
	});

	static LTDescr Add(float time, Func<Action<float>> begin) {
		var tween = new LTDescr { time = time, begin = begin };
		tweens.Add(tween);
		return tween;
	}
}
