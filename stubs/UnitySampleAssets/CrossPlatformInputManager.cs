// Stand-in for the sample assets' CrossPlatformInputManager: it hands on to the engine's Input.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name) { return Input.GetAxis(name); }
		public static bool GetButton(string name) { return Input.GetButton(name); }
	}
}
