// Stand-in for UnityEngine.GameObject: a named, layered object holding its components in the scene.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// SetActive here enables or disables only this object's own MonoBehaviours, whereas in Unity
	/// deactivating an object also disables the behaviours of all its children.
	/// </summary>
	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string pName)
		{
			name = pName;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool pValue)
		{
			if (activeSelf == pValue)
			{
				return;
			}
			activeSelf = pValue;
			foreach (var component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour && Application.isPlaying)
				{
					if (pValue)
					{
						Engine.Enable(behaviour);
					}
					else
					{
						Engine.Disable(behaviour);
					}
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			if (component is MonoBehaviour behaviour && Application.isPlaying && activeInHierarchy)
			{
				Engine.Enable(behaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public static GameObject Find(string pName)
		{
			foreach (var gameObject in Engine.objects)
			{
				if (gameObject.name == pName && gameObject.activeInHierarchy)
				{
					return gameObject;
				}
			}
			return null;
		}

		public void SendMessage(string pMethodName, object pValue)
		{
			foreach (var component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour && behaviour != null)
				{
					Engine.Send(behaviour, pMethodName, pValue);
				}
			}
		}
	}
}
