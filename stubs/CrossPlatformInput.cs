// Stand-in for Standard Assets' CrossPlatformInput: axes that the host's joystick sets.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
		public static void SetAxis(string name, float value) { axes[name] = value; }
	}
}
