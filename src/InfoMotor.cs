using UnityEngine;

/// <summary>
/// Bike info panel on InfoMoto: shows a bike's prices, dollars on Giatien and gold on Giavang, or that it
/// is bought.
/// </summary>
public class InfoMotor : MonoBehaviour {
	public void GetInfo (int n) {
		GameObject.Find ("Giatien").GetComponent<dfLabel>().Text = MotoState.buyMoto [n - 1] ? "Bought" : "" + MotoState.costMoneyMoto [n - 1];
		GameObject.Find ("Giavang").GetComponent<dfLabel>().Text = MotoState.buyMoto [n - 1] ? "Bought" : "" + MotoState.costCoinMoto [n - 1];
	}
}
