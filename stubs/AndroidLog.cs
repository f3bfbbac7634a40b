// Stand-in for AndroidLog, the Android toast (device UI): the toast's text is printed.
using UnityEngine;

public class AndroidLog {
	public static void showToast (string text) {
		Debug.Log ("Toast: " + text);
	}
}
