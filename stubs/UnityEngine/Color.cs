// Stand-in for UnityEngine.Color.
namespace UnityEngine
{
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float pR, float pG, float pB, float pA)
		{
			r = pR;
			g = pG;
			b = pB;
			a = pA;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		public static Color blue
		{
			get { return new Color(0, 0, 1, 1); }
		}

		public static Color green
		{
			get { return new Color(0, 1, 0, 1); }
		}

		public static Color magenta
		{
			get { return new Color(1, 0, 1, 1); }
		}

		public override string ToString()
		{
			return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
		}
	}
}
