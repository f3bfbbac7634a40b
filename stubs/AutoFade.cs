// Stand-in for AutoFade, the screen-fade script: the fade is rendering, so this hands the load on to
// Application.LoadLevel.
using UnityEngine;

public class AutoFade {
	public static void LoadLevel (string level, float fadeOutTime, float fadeInTime, Color color) {
		Application.LoadLevel (level);
	}
}
