// Stand-in for UnityEngine.Mesh: UVs and vertex colours, nothing to render.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];

		public void MarkDynamic()
		{
		}
	}
}
