// Stand-in for UnityEngine.AndroidJavaObject, the device's Java side: each call prints the object, method and arguments, and a call that returns an object returns one that does the same.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public string name;

		public AndroidJavaObject(string pClassName, params object[] pArgs)
		{
			name = pClassName;
		}

		public void Call(string pMethodName, params object[] pArgs)
		{
			Print(pMethodName, pArgs);
		}

		public T Call<T>(string pMethodName, params object[] pArgs)
		{
			return Result<T>(Print(pMethodName, pArgs));
		}

		public T CallStatic<T>(string pMethodName, params object[] pArgs)
		{
			return Result<T>(Print(pMethodName, pArgs));
		}

		public T GetStatic<T>(string pFieldName)
		{
			Console.WriteLine("Android: " + name + "." + pFieldName);
			return Result<T>(name + "." + pFieldName);
		}

		public override string ToString()
		{
			return name;
		}

		private string Print(string pMethodName, object[] pArgs)
		{
			var call = name + "." + pMethodName + "(" + string.Join(", ", pArgs) + ")";
			Console.WriteLine("Android: " + call);
			return call;
		}

		private static T Result<T>(string pValue)
		{
			if (typeof(T) == typeof(string))
			{
				return (T)(object)pValue;
			}
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(pValue);
			}
			return default(T);
		}
	}
}
