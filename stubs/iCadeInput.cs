// Stand-in for the iCade Bluetooth controller, a device that can't be had here. Press is the
// device's side: while activated, it reports a button going down, then up, to the callbacks.
using System;

public static class iCadeInput {
	static bool active;
	static Action<int> stateCallbacks, keyPressedCallbacks;
	static Action<char> buttonUpCallbacks, buttonDownCallbacks;

	public static void Activate (bool state) { active = state; }
	public static void AddICadeEventCallback (Action<int> callback) { stateCallbacks += callback; }
	public static void AddICadeButtonUpCallback (Action<char> callback) { buttonUpCallbacks += callback; }
	public static void AddICadeButtonDownCallback (Action<char> callback) { buttonDownCallbacks += callback; }
	public static void AddICadeKeyPressedCallback (Action<int> callback) { keyPressedCallbacks += callback; }

	public static void Press (char button) {
		if (!active)
			return;
		stateCallbacks?.Invoke (1);
		buttonDownCallbacks?.Invoke (button);
		keyPressedCallbacks?.Invoke (button);
		buttonUpCallbacks?.Invoke (button);
		stateCallbacks?.Invoke (0);
	}
}
