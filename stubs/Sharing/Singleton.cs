// Stand-in for the sharing plug-in's singleton pattern: one instance of T, made on first use.
namespace SA.Common.Pattern
{
	public class Singleton<T> where T : new()
	{
		private static T made;

		public static T instance
		{
			get
			{
				if (made == null)
				{
					made = new T();
				}
				return made;
			}
		}
	}
}
