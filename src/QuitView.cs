/*
 * Shows a quit dialog with one of four banners, picked at random in Start, and opens that banner's
 * store page when a tap is released inside it; OnGUI and Update share the same rect for drawing
 * and hit testing.
 */
using UnityEngine;

public class QuitView : MonoBehaviour {
	public Texture2D khungPause;
	public Font myFont;
	/// <summary>
	/// The banner rectangle, drawn in OnGUI and tested against taps.
	/// </summary>
	Rect rect = new Rect(30,244,420,252);
	public Texture2D[] banner;
	int state;
	GUIStyle guiStyle;
	// Use this for initialization
	void Start () {
		guiStyle = new GUIStyle ();
		guiStyle.font = myFont;
		guiStyle.fontSize = 28;
		guiStyle.normal.textColor = Color.white;
		RandomState ();

	}

	void OnGUI(){

		GUI.depth = 2;
		// Scales a 480 by 800 design space to the real screen, so every Rect here is in design
		// units; on a 960 by 1600 screen each unit becomes two pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
		                           new Vector3(Screen.width / 480.0f, Screen.height / 800.0f, 1));
		GUI.DrawTexture(new Rect(0, 145, 480, 510), khungPause);
		GUI.DrawTexture (rect, banner[state]);
		GUI.Label (new Rect (50, 205, 10, 10), "Maybe You Like It?!", guiStyle);
		GUI.Label (new Rect (125, 495, 10, 10), "Quit Game?", guiStyle);
	}
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonUp (0) && OverlapTester.pointInRectangle (rect, Input.mousePosition, 800)){
			switch(state){
			case 0:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appone");
				break;
			case 1:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.apptwo");
				break;
			case 2:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appthree");
				break;
			case 3:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appfour");
				break;
			default:
				break;
			}
		}
	}

	public void RandomState(){
		// Random.Range with ints excludes the upper bound, so a is 1 to 99: 30 values give banner
		// 0, 20 give 1, 35 give 2 and 14 give 3.
		int a = Random.Range (1, 100);
		if (a <= 30) {
			state = 0;
		}else if (a <= 50){
			state = 1;
		}else if (a <= 85){
			state = 2;
		}else{
			state = 3;
		}
	}
}
