// Stand-in for UnityEngine.AndroidJavaClass: a Java class of the device, as AndroidJavaObject.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string pClassName) : base(pClassName)
		{
		}
	}
}
