// Stand-in for the LeanTween plug-in: tweens and delayed calls, run each frame by a LeanTweenRunner on a hidden object that it creates.
using System;
using UnityEngine;

public class LeanTween
{
	private static LeanTweenRunner runner;

	public static LTDescr value(GameObject pGameObject, Action<Vector2> pOnUpdate, Vector2 pFrom, Vector2 pTo, float pTime)
	{
		return Add(new LTDescr { onUpdate = pOnUpdate, from = pFrom, to = pTo, time = pTime });
	}

	public static LTDescr delayedCall(float pDelay, Action pOnComplete)
	{
		return Add(new LTDescr { onComplete = pOnComplete, time = pDelay });
	}

	private static LTDescr Add(LTDescr pTween)
	{
		if (runner == null)
		{
			runner = new GameObject("~LeanTween").AddComponent<LeanTweenRunner>();
		}
		runner.tweens.Add(pTween);
		return pTween;
	}
}
