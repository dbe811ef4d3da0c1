// Stand-in for the Unity player's loop: play mode, frames of 0.02 s, coroutines, gizmo repaints and messages found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Component> components = new List<Component>();
		public static int frame;
		private static List<Routine> routines = new List<Routine>();
		private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
			public bool endOfFrame;
			public int lastFrame;
		}

		public static void Play()
		{
			Application.isPlaying = true;
			foreach (var behaviour in Behaviours())
			{
				Enable(behaviour);
			}
		}

		public static void Step(int pFrames = 1)
		{
			for (var i = 0; i < pFrames; i++)
			{
				if (!Application.isPlaying)
				{
					foreach (var behaviour in Behaviours())
					{
						if (behaviour.GetType().IsDefined(typeof(ExecuteInEditModeAttribute), true))
						{
							Send(behaviour, "Update");
						}
					}
					continue;
				}
				frame++;
				// Every frame here is exactly fixedDeltaTime long and runs FixedUpdate and Update
				// once each. This is unlike Unity, where frame length varies and FixedUpdate may
				// run zero or several times per frame. With 0.02 s, frame 50 gives a time of 1.0.
				Time.timeSinceLevelLoad = frame * Time.fixedDeltaTime;
				foreach (var behaviour in Behaviours())
				{
					if (behaviour.awoken && !behaviour.started && behaviour != null)
					{
						behaviour.started = true;
						Send(behaviour, "Start");
					}
				}
				SendAll("FixedUpdate");
				SendAll("Update");
				RunRoutines(false);
				RunRoutines(true);
			}
		}

		public static void DrawGizmos(GameObject pSelected = null)
		{
			foreach (var behaviour in Behaviours())
			{
				Send(behaviour, "OnDrawGizmos");
			}
			if (pSelected != null)
			{
				pSelected.SendMessage("OnDrawGizmosSelected", null);
			}
		}

		public static void Clear()
		{
			foreach (var gameObject in objects.ToArray())
			{
				Destroy(gameObject);
			}
			objects.Clear();
			components.Clear();
			routines.Clear();
			LayerMask.names.Clear();
			Application.isPlaying = false;
			Application.platform = RuntimePlatform.Android;
			Input.touchCount = 0;
			frame = 0;
			Time.timeSinceLevelLoad = 0;
			Time.fixedDeltaTime = 0.02f;
		}

		public static void Enable(MonoBehaviour pBehaviour)
		{
			if (!pBehaviour.awoken)
			{
				pBehaviour.awoken = true;
				Send(pBehaviour, "Awake");
			}
			if (pBehaviour != null && pBehaviour.gameObject.activeInHierarchy && !pBehaviour.enabledSent)
			{
				pBehaviour.enabledSent = true;
				Send(pBehaviour, "OnEnable");
			}
		}

		public static void Disable(MonoBehaviour pBehaviour)
		{
			if (pBehaviour.enabledSent)
			{
				pBehaviour.enabledSent = false;
				Send(pBehaviour, "OnDisable");
			}
		}

		/// <summary>
		/// Destroys at once, unlike Unity's Object.Destroy, which waits until after the current
		/// Update loop.
		/// </summary>
		public static void Destroy(Object pObject)
		{
			if (pObject == null)
			{
				return;
			}
			if (pObject is GameObject gameObject)
			{
				foreach (var child in gameObject.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (var component in gameObject.components.ToArray())
				{
					Destroy(component);
				}
				gameObject.transform.parent = null;
				objects.Remove(gameObject);
			}
			else if (pObject is Component component)
			{
				if (component is MonoBehaviour behaviour)
				{
					Disable(behaviour);
				}
				component.gameObject.components.Remove(component);
				components.Remove(component);
			}
			pObject.destroyed = true;
		}

		public static void StartRoutine(MonoBehaviour pOwner, IEnumerator pBody)
		{
			var routine = new Routine { owner = pOwner, body = pBody };
			routines.Add(routine);
			Resume(routine);
		}

		public static void Send(MonoBehaviour pBehaviour, string pName, object pValue = null)
		{
			var method = FindMessage(pBehaviour.GetType(), pName, pValue != null);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(pBehaviour, method.GetParameters().Length == 0 ? null : new[] { pValue });
			}
			catch (TargetInvocationException e)
			{
				// An exception from a message is rethrown and ends the step, unlike Unity, which
				// logs it and goes on with the other scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		public static MethodInfo FindMessage(Type pType, string pName, bool pWithValue)
		{
			var key = pType.FullName + "." + pName + pWithValue;
			if (messages.TryGetValue(key, out var found))
			{
				return found;
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var type = pType; type != null && found == null; type = type.BaseType)
			{
				foreach (var method in type.GetMethods(flags))
				{
					var count = method.GetParameters().Length;
					if (method.Name == pName && (count == 0 || (count == 1 && pWithValue)))
					{
						found = method;
					}
				}
			}
			messages[key] = found;
			return found;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var component in components)
			{
				if (component is MonoBehaviour behaviour && component.gameObject.activeInHierarchy)
				{
					list.Add(behaviour);
				}
			}
			return list;
		}

		private static void SendAll(string pName)
		{
			foreach (var behaviour in Behaviours())
			{
				if (behaviour.started && behaviour != null && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, pName);
				}
			}
		}

		private static void RunRoutines(bool pEndOfFrame)
		{
			foreach (var routine in routines.ToArray())
			{
				if (routine.endOfFrame == pEndOfFrame && (pEndOfFrame || routine.lastFrame < frame) && Time.timeSinceLevelLoad >= routine.wakeTime - 0.0001f)
				{
					Resume(routine);
				}
			}
		}

		private static void Resume(Routine pRoutine)
		{
			if (pRoutine.owner == null || !pRoutine.body.MoveNext())
			{
				routines.Remove(pRoutine);
				return;
			}
			pRoutine.lastFrame = frame;
			pRoutine.endOfFrame = pRoutine.body.Current is WaitForEndOfFrame;
			pRoutine.wakeTime = pRoutine.body.Current is WaitForSeconds wait ? Time.timeSinceLevelLoad + wait.seconds : 0;
		}
	}
}
