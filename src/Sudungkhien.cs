/*
 * Spends a shield from the on-screen button: the click decrements MotoState.soluongkhien, turns on
 * the bike's sudungkhien with thoigianbaove 5 and updates NumbShield; the button hides itself at
 * zero.
 */
using UnityEngine;

public class Sudungkhien : MonoBehaviour {
	public Sudungkhien(){
	}

	void Start () {
		GameObject.Find ("NumbShield").GetComponent<dfLabel>().Text = "" + MotoState.soluongkhien;
	
	}
    void Update()
    {
        if(MotoState.soluongkhien == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		// Ignored outside play, while paused (timeScale not 1) or while a shield is already on.
		if (control.name == "ImageShield" && GameOverScrip.state == GameOverScrip.GAME_PLAY && Time.timeScale == 1 && 
            !GameObject.Find("Motorcycle").GetComponent<BikeControler>().sudungkhien) {
			MotoState.soluongkhien --;
			GameObject.Find("Motorcycle").GetComponent<BikeControler>().sudungkhien = true;
			GameObject.Find("Motorcycle").GetComponent<BikeControler>().thoigianbaove = 5;

			GameObject.Find ("NumbShield").GetComponent<dfLabel>().Text = "" + MotoState.soluongkhien;
		}
	}
}
