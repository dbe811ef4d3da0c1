// Stand-in for UnityEngine.Object: names, copies, destruction and scene look-ups; a destroyed object equals null.
namespace UnityEngine
{
	/// <summary>
	/// Instantiate makes a shallow MemberwiseClone that is never added to Engine, unlike Unity,
	/// which copies the object with its components and children.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object pOriginal)
		{
			var copy = (Object)pOriginal.MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		public static void Destroy(Object pObject)
		{
			Engine.Destroy(pObject);
		}

		public static void DestroyImmediate(Object pObject)
		{
			Engine.Destroy(pObject);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var component in Engine.components)
			{
				if (component is T found && component.gameObject.activeInHierarchy)
				{
					return found;
				}
			}
			return null;
		}

		public static bool operator ==(Object pA, Object pB)
		{
			var aNull = ReferenceEquals(pA, null) || pA.destroyed;
			var bNull = ReferenceEquals(pB, null) || pB.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(pA, pB);
		}

		public static bool operator !=(Object pA, Object pB)
		{
			return !(pA == pB);
		}

		public override bool Equals(object pOther)
		{
			return pOther is Object other && this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
