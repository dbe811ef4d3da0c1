// Stand-in for the LeanTween plug-in's tween: a value eased from one point to another over time, then a completion call.
using System;
using UnityEngine;

public class LTDescr
{
	public Action<Vector2> onUpdate;
	public Action onComplete;
	public Vector2 from;
	public Vector2 to;
	public float time;
	public float passed;
	public LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType pEase)
	{
		ease = pEase;
		return this;
	}

	public bool Advance(float pDeltaTime)
	{
		passed += pDeltaTime;
		var ratio = passed >= time - 0.0001f ? 1 : passed / time;
		if (ease == LeanTweenType.easeOutBack)
		{
			// Overshoots a little past the end, then settles on it.
			var back = ratio - 1;
			ratio = 1 + 2.70158f * back * back * back + 1.70158f * back * back;
		}
		if (onUpdate != null)
		{
			onUpdate(Vector2.LerpUnclamped(from, to, ratio));
		}
		if (passed < time - 0.0001f)
		{
			return false;
		}
		if (onComplete != null)
		{
			onComplete();
		}
		return true;
	}
}
