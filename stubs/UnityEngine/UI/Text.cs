// Stand-in for UnityEngine.UI.Text: only its text.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
