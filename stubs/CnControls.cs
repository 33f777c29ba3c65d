// Stand-in for CnControls' on-screen joystick: its axes, as the host sets them.
using System.Collections.Generic;

namespace CnControls {
	public static class CnInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}
}
