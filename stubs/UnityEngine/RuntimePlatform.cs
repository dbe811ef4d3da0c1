// Stand-in for UnityEngine.RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor,
		Android
	}
}
