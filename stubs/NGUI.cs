// Small working replacement for the NGUI widgets that Menus.cs uses, which can't be had here:
// what the player typed, what a label shows, where a slider stands, checkboxes with radio groups,
// and the click listener. A click is the host calling a listener's onClick.
using System.Linq;
using UnityEngine;

public class UIInput : MonoBehaviour {
	public string text = "";
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	public float sliderValue; // 0 to 1
}

public class UICheckbox : MonoBehaviour {
	// Checkboxes that share a root form one group: ticking one unticks the others.
	public Transform radioButtonRoot;
	bool isCheckedValue;

	public bool isChecked {
		get { return isCheckedValue; }
		set {
			if (value && radioButtonRoot != null)
				foreach (UICheckbox other in GameObject.scene.Select (go => go.GetComponent<UICheckbox> ()))
					if (other != null && other.radioButtonRoot == radioButtonRoot)
						other.isCheckedValue = false;
			isCheckedValue = value;
		}
	}
}

public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	// The object's listener, added the first time.
	public static UIEventListener Get (GameObject go) {
		return go.GetComponent<UIEventListener> () ?? go.AddComponent<UIEventListener> ();
	}
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) { go.SetActive (state); }
}
