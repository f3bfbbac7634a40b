/*
 * Each frame, enables one of gay, ruu, bua and kiem according to MotoState.state_coldWeapon (1 to
 * 4 in that order) and one of sung1 to sung4 according to state_hotWeapon. A value outside 1 to 4
 * leaves that group as it was, and the two groups are set independently, so one object from each
 * is visible together.
 */
using UnityEngine;
public class Vukhi : MonoBehaviour {
	public GameObject gay;
	public GameObject bua;
	public GameObject ruu;
	public GameObject kiem;

	public GameObject sung1;
	public GameObject sung2;
	public GameObject sung3;
	public GameObject sung4;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame rather than on change, so a weapon chosen elsewhere appears on the
		// next frame without any call into this class.
		if (MotoState.state_coldWeapon == 1) {
			gay.SetActive(true);
			ruu.SetActive(false);
			bua.SetActive(false);
			kiem.SetActive(false);
		}
		if (MotoState.state_coldWeapon == 2) {
			gay.SetActive(false);
			ruu.SetActive(true);
			bua.SetActive(false);
			kiem.SetActive(false);
		}
		if (MotoState.state_coldWeapon == 3) {
			gay.SetActive(false);
			ruu.SetActive(false);
			bua.SetActive(true);
			kiem.SetActive(false);
		}
		if (MotoState.state_coldWeapon == 4) {
			gay.SetActive(false);
			ruu.SetActive(false);
			bua.SetActive(false);
			kiem.SetActive(true);
		}

		if (MotoState.state_hotWeapon == 1) {
			sung1.SetActive(true);
			sung2.SetActive(false);
			sung3.SetActive(false);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 2) {
			sung1.SetActive(false);
			sung2.SetActive(true);
			sung3.SetActive(false);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 3) {
			sung1.SetActive(false);
			sung2.SetActive(false);
			sung3.SetActive(true);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 4) {
			sung1.SetActive(false);
			sung2.SetActive(false);
			sung3.SetActive(false);
			sung4.SetActive(true);
		}



	}
}
