using UnityEngine;

/// <summary>
/// On Motorcycle: the bike's shield, which protects it for thoigianbaove seconds once it is on.
/// </summary>
public class BikeControler : MonoBehaviour {
	public bool sudungkhien;
	public float thoigianbaove;

	// Update is called once per frame
	void Update () {
		// Counts the protection down and turns the shield off when it runs out.
		if (sudungkhien) {
			thoigianbaove -= Time.deltaTime;
			if (thoigianbaove <= 0) {
				sudungkhien = false;
			}
		}
	}
}
