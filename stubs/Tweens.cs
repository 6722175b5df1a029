// Stand-in for NGUI's tweens (TweenPosition, TweenScale): from to to, or back, over duration after
// delay, frame by frame; the onFinished callbacks run when a tween ends.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Vector3Tween : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1, delay;
	public AnimationCurve animationCurve;
	public List<Action> onFinished = new List<Action>();
	float factor, waited;
	int direction;

	protected abstract void Apply(Vector3 value);

	public void PlayForward() { direction = 1; waited = 0; }
	public void PlayReverse() { direction = -1; waited = 0; }

	protected void Update()
	{
		if (direction == 0 || (waited += Time.deltaTime) < delay) return;
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		Apply(Vector3.Lerp(from, to, factor));
		if (factor == (direction > 0 ? 1 : 0))
		{
			direction = 0;
			foreach (var f in onFinished) f();
		}
	}
}

public class TweenPosition : Vector3Tween
{
	protected override void Apply(Vector3 value) { transform.position = value; }
}

public class TweenScale : Vector3Tween
{
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}
