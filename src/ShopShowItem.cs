/*
 * Shows shop item previews: FixedUpdate reads the dfTabstrip on this object and, while the static
 * hien flag is true, shows and spins axe, gay, kiem and bua on tab 0 or sung1 to sung4 on tab 1,
 * with set visible on both. Tab 2, or hien being false, hides all nine objects; any other index
 * changes nothing. Update refreshes the gold and dola labels.
 */
using UnityEngine;

public class ShopShowItem : MonoBehaviour {

		public GameObject axe;
		public GameObject gay;
		public GameObject kiem;
		public GameObject bua;
		public GameObject sung1;
		public GameObject sung2;
		public GameObject sung3;
		public GameObject sung4;
		public GameObject set;

	/// <summary>
	/// Public and static so other code can hide every preview by clearing it; Start sets it back to
	/// true.
	/// </summary>
	public static bool hien = true;
		void Start () {
		hien = true;
		}
		
		// Update is called once per frame
		void Update () {
		GameObject.Find ("Sovang").GetComponent<dfLabel>().Text = formatString (MotoState.gold);
		GameObject.Find ("Sotien").GetComponent<dfLabel>().Text = formatString (MotoState.dola);

		}
	void FixedUpdate(){
		if (gameObject.GetComponent<dfTabstrip>().SelectedIndex == 0 && hien) {
				axe.SetActive (true);
				// Turns 60 degrees per second about z; inside FixedUpdate Time.deltaTime is the
				// fixed step, so a 0.02 s step adds 1.2 degrees per call.
				axe.transform.Rotate (0, 0, 60 * Time.deltaTime);
				gay.SetActive (true);
				gay.transform.Rotate (0, 0, 60 * Time.deltaTime);
				kiem.SetActive (true);
				kiem.transform.Rotate (0, 0, 60 * Time.deltaTime);
				bua.SetActive (true);
				bua.transform.Rotate (0, 0, 60 * Time.deltaTime);
	
				sung1.SetActive (false);
				sung2.SetActive (false);
				sung3.SetActive (false);
				sung4.SetActive (false);

				set.SetActive (true);
		} 
		else if (gameObject.GetComponent<dfTabstrip>().SelectedIndex == 1  && hien) {
				bua.SetActive (false);
				gay.SetActive (false);
				kiem.SetActive (false);
				axe.SetActive (false);
	
				sung1.SetActive (true);
				sung1.transform.Rotate (0, 0, 60 * Time.deltaTime);
				sung2.SetActive (true);
				sung2.transform.Rotate (0, 0, 60 * Time.deltaTime);
				sung3.SetActive (true);
				sung3.transform.Rotate (0, 0, 60 * Time.deltaTime);
				sung4.SetActive (true);
				sung4.transform.Rotate (0, 0, 60 * Time.deltaTime);
				set.SetActive (true);
		}else if(gameObject.GetComponent<dfTabstrip>().SelectedIndex == 2 || !hien){
			bua.SetActive (false);
			gay.SetActive (false);
			kiem.SetActive (false);
			axe.SetActive (false);
			
			sung1.SetActive (false);
			sung2.SetActive (false);
			sung3.SetActive (false);
			sung4.SetActive (false);

			set.SetActive(false);
		}
	}
		public string formatString(int numb)
		{
			string Result = "" + numb;
			string tmp_result = "";
			int count = 0;
			for (int i = Result.Length-1; i >= 0; i--) {
				count ++;
				if (count % 3 == 0 && count != Result.Length ){
					tmp_result = tmp_result + Result[i] + ",";
				}else{
					tmp_result += Result[i];
				}
			}
			string temp = "";
			for (int i = tmp_result.Length - 1; i >= 0; i--) {
				temp += tmp_result[i];
			}
			return temp;
		}
}
