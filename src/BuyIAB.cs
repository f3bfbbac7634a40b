using UnityEngine;

/// <summary>
/// Top-up button Bt_naptien. Buying on the top-up screen is the billing service's work; nothing is credited
/// here.
/// </summary>
public class BuyIAB : MonoBehaviour {
	public GameObject khungNaptien;

	/// <summary>
	/// Opens the top-up screen and hides the weapon previews so that they don't cover it.
	/// </summary>
	public void naptien () {
		khungNaptien.SetActive (true);
		ShopShowItem.hien = false;
	}
}
