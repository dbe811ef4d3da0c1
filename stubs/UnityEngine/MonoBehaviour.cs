// Stand-in for UnityEngine.MonoBehaviour: a scripted component whose messages the Engine loop sends.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool enabledSent;
		internal bool started;

		public void StartCoroutine(IEnumerator pRoutine)
		{
			Engine.StartRoutine(this, pRoutine);
		}

		public void StartCoroutine(string pMethodName)
		{
			var method = Engine.FindMessage(GetType(), pMethodName, false);
			StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}
}
