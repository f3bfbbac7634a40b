// Stand-in for the Google Analytics plug-in, an analytics service: nothing is sent; a logged screen's name
// is printed.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		print ("Analytics: " + title);
	}
}
