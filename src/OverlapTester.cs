using UnityEngine;

public class OverlapTester {
	/// <summary>
	/// Maps a screen position in pixels, y up, into the virtual layout that the GUI matrix draws in (480
	/// wide and height high, stretched to the screen), y down, and tells whether it falls in r, edges
	/// included.
	/// </summary>
	public static bool pointInRectangle (Rect r, Vector3 p, float height) {
		float x = p.x * 480 / Screen.width;
		float y = height - p.y * height / Screen.height;
		return x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
	}
}
