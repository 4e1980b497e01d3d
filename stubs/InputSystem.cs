// Stand-in for the Unity engine: the Input System's devices. The host plugs or unplugs one pad
// (Host.SetPad), which raises onDeviceChange as a real plug would.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem {
	/// <summary>
	/// Only four change kinds are defined here; the Input System's own enum has more, such as
	/// Enabled, Disabled and UsageChanged.
	/// </summary>
	public enum InputDeviceChange { Added, Removed, Disconnected, Reconnected }

	public class InputDevice {
		public string displayName { get; internal set; }
	}

	public class Keyboard : InputDevice { }

	public class Gamepad : InputDevice {
		public static Gamepad current { get; internal set; }
	}

	public static class InputSystem {
		static readonly List<InputDevice> list = new List<InputDevice> { new Keyboard { displayName = "Keyboard" } };
		public static IReadOnlyList<InputDevice> devices => list;
		public static event Action<InputDevice, InputDeviceChange> onDeviceChange;

		internal static void SetPad(bool plugged) {
			if (plugged == (Gamepad.current != null)) return;
			InputDevice pad = Gamepad.current ?? new Gamepad { displayName = "Xbox Controller" };
			if (plugged) { list.Add(pad); Gamepad.current = (Gamepad)pad; }
			else { list.Remove(pad); Gamepad.current = null; }
			onDeviceChange?.Invoke(pad, plugged ? InputDeviceChange.Added : InputDeviceChange.Removed);
		}
		internal static void Reset() {
			if (Gamepad.current != null) list.Remove(Gamepad.current);
			Gamepad.current = null;
			onDeviceChange = null;
		}
	}
}
