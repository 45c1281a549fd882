// Stand-in for UnityScript's built-ins, which came with the Unity engine: parseInt, as live_manue calls it.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt (float value) => (int)value;
	}
}
