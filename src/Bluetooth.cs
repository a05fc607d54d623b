/*
 * Activates iCade controller input, registers callbacks that log state and button changes, and
 * switches to MainScene once any key is pressed. The key callback only raises a flag, which Update
 * checks each frame.
 */
using UnityEngine;
public class Bluetooth : MonoBehaviour {
	private bool didSeeKeyPress;

	// Use this for initialization
	void Start () {
		iCadeInput.Activate (true);
		iCadeInput.AddICadeEventCallback (iCadeStateCallback);
		iCadeInput.AddICadeButtonUpCallback (iCadeButtonUpCallback);
		iCadeInput.AddICadeButtonDownCallback (iCadeButtonDownCallback);
		iCadeInput.AddICadeKeyPressedCallback (iCadeKeyPressedCallback);
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is never reset here, so the load request is repeated on every frame this object
		// keeps running.
		if (this.didSeeKeyPress) {
			Application.LoadLevel ("MainScene");
		}	
	}

	private void iCadeStateCallback(int state) {
		print("iCade state change. Current state=" + state);
	}

	private void iCadeButtonUpCallback(char button) {
		print("Button up event. Button " + button + " up");
	}
	
	private void iCadeButtonDownCallback(char button) {
		print("Button down event. Button " + button + " down");
	}
	
	private void iCadeKeyPressedCallback(int i) {
		print("Any old key pressed.");
		this.didSeeKeyPress = true;
	}
}
