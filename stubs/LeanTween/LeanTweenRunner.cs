// Stand-in for the LeanTween plug-in's hidden driver: advances every tween each frame.
using System.Collections.Generic;
using UnityEngine;

public class LeanTweenRunner : MonoBehaviour
{
	public List<LTDescr> tweens = new List<LTDescr>();

	void Update()
	{
		foreach (var tween in tweens.ToArray())
		{
			if (tween.Advance(Time.deltaTime))
			{
				tweens.Remove(tween);
			}
		}
	}
}
