// Stand-ins for the UnityScript runtime (UnityScript.Lang, Boo.Lang), which no registry serves, and
// for the two control scripts of Unity's mobile Standard Assets, which the game only switches on
// and off.
using UnityEngine;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}

	public static class UnityBuiltins
	{
		public static int parseInt(int value) => value;
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}

public class FirstPersonControl : MonoBehaviour { }

public class CameraRelativeControl : MonoBehaviour { }
