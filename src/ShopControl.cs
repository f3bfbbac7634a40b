/*
 * Runs the motorcycle shop screen, keeping one of six motorcycle objects active to match the
 * shared MotoState.state_moto and sliding a newly chosen one into place. Button presses arrive
 * through OnClick, which changes MotoState and sets check_back_next; Update reads that field every
 * frame to animate the active motorcycle and refreshes both currency labels. Purchases spend dola
 * or gold, and free coins come from a rewarded video that tries Chartboost first and falls back to
 * Unity Ads, with both routes ending in rewardCoins.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class ShopControl : MonoBehaviour {
	
	public GameObject moto1;
	public GameObject moto2;
	public GameObject moto3;
	public GameObject moto4;
	public GameObject moto5;
	public GameObject moto6;

	/// <summary>
	/// 0 until the first back or next press, then 1 after back and 2 after next; Update uses it to
	/// choose the slide direction.
	/// </summary>
	int check_back_next;
	public GameObject hieuung_phaohoa;
	/// <summary>
	/// Set when Chartboost reports a failed rewarded video load; nothing here clears it, so from
	/// then on FreeCoin goes straight to Unity Ads.
	/// </summary>
	bool  CBFailed = false;

	/// <summary>
	/// Static, so it is shared by every ShopControl; FreeCoin resets it to 0 and rewardCoins raises
	/// it to 1, limiting each press to one grant even if completion is reported more than once.
	/// </summary>
	private static int rewardCounter = 0;
	void Start () {
		// These handlers are attached on every Start and detached in OnDestroy.
		Chartboost.didFailToLoadRewardedVideo += CBLoadFailed;
		Chartboost.didCompleteRewardedVideo += rewardCoins;
		// Only the block matching state_moto runs; a value outside 1 to 6 leaves every
		// motorcycle's active state as it was in the scene.
		if (MotoState.state_moto == 1) {
			moto1.SetActive(true);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto4.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
		}
		if (MotoState.state_moto == 2) {
			moto1.SetActive(false);
			moto2.SetActive(true);
			moto3.SetActive(false);
			moto4.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
		}
		if (MotoState.state_moto == 3) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(true);
			moto4.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
		}
		if (MotoState.state_moto == 4) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto4.SetActive(true);
			moto5.SetActive(false);
			moto6.SetActive(false);
		}
		if (MotoState.state_moto == 5) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto5.SetActive(true);
			moto4.SetActive(false);
			moto6.SetActive(false);
		}
		if (MotoState.state_moto == 6) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto5.SetActive(false);
			moto4.SetActive(false);
			moto6.SetActive(true);
		}
	}

	void OnDestroy () {
		Chartboost.didFailToLoadRewardedVideo -= CBLoadFailed;
		Chartboost.didCompleteRewardedVideo -= rewardCoins;
	}

	/// <summary>
	/// Grants 20 dola and 200 gold. Chartboost reaches it through the event, while Unity Ads calls
	/// it directly with null and 0; location and val are not read.
	/// </summary>
	public void rewardCoins (CBLocation location, int val){
		if (rewardCounter == 0) {
			rewardCounter++;
			MotoState.dola += 20;
			MotoState.gold += 200;
			Debug.Log ("rewarded coins successfully");
		}
	}
	
	public void CBLoadFailed (CBLocation location, CBImpressionError err){
		CBFailed = true; 
	}
	// Update is called once per frame
	void Update () {
		// Both labels are looked up by name and reformatted every frame, so a purchase or reward
		// shows on the next frame.
		GameObject.Find ("Sovang").GetComponent<dfLabel>().Text = formatString (MotoState.gold);
		GameObject.Find ("Sotien").GetComponent<dfLabel>().Text = formatString (MotoState.dola);

		// Moves only the motorcycle matching state_moto, which OnClick has just switched to; the
		// show_ methods stop once it crosses x = 0.
		if (check_back_next == 1) {
			if(MotoState.state_moto == 1)
			{
				show_moto11();
			}
			if(MotoState.state_moto == 2)
			{
				show_moto22();
			}
			if(MotoState.state_moto == 3)
			{
				show_moto33();
			}
			if(MotoState.state_moto == 4)
			{
				show_moto44();
			}
			if(MotoState.state_moto == 5)
			{
				show_moto55();
			}
			if(MotoState.state_moto == 6)
			{
				show_moto66();
			}
		}
		if (check_back_next == 2) {
			if(MotoState.state_moto == 1)
			{
				show_moto1();
			}
			if(MotoState.state_moto == 2)
			{
				show_moto2();
			}
			if(MotoState.state_moto == 3)
			{
				show_moto3();
			}
			if(MotoState.state_moto == 4)
			{
				show_moto4();
			}
			if(MotoState.state_moto == 5)
			{
				show_moto5();
			}
			if(MotoState.state_moto == 6)
			{
				show_moto6();
			}
		}
	}
	/// <summary>
	/// Moves right at 10 units per second while x is at most 0, forcing y and z to 0; from the -5
	/// start set by a next press it arrives in about half a second, possibly one frame's step past
	/// 0.
	/// </summary>
	void show_moto1()
	{
		if (moto1.transform.position.x <= 0) {
			moto1.transform.position = new Vector3(moto1.transform.position.x +  Time.deltaTime *10,0,0);
		}
	}
	void show_moto2()
	{
		if (moto2.transform.position.x <= 0) {
			moto2.transform.position = new Vector3(moto2.transform.position.x + Time.deltaTime*10,0,0);
		}
	}
	void show_moto3()
	{
		if (moto3.transform.position.x <= 0) {
			moto3.transform.position = new Vector3(moto3.transform.position.x + Time.deltaTime*10,0,0);
		}
	}
	void show_moto4()
	{
		if (moto4.transform.position.x <= 0) {
			moto4.transform.position = new Vector3(moto4.transform.position.x + Time.deltaTime*10,0,0);
		}
	}
	void show_moto5()
	{
		if (moto5.transform.position.x <= 0) {
			moto5.transform.position = new Vector3(moto5.transform.position.x + Time.deltaTime*10,0,0);
		}
	}
	void show_moto6()
	{
		if (moto6.transform.position.x <= 0) {
			moto6.transform.position = new Vector3( moto6.transform.position.x  + Time.deltaTime*10,0,0);
		}
	}

	/// <summary>
	/// Mirror of show_moto1: moves left from the x = 5 start set by a back press until x drops
	/// below 0.
	/// </summary>
	void show_moto11()
	{
		if (moto1.transform.position.x >= 0) {
			moto1.transform.position = new Vector3(moto1.transform.position.x - Time.deltaTime *10,0,0);
		}
	}
	void show_moto22()
	{
		if (moto2.transform.position.x >= 0) {
			moto2.transform.position = new Vector3(moto2.transform.position.x - Time.deltaTime*10,0,0);
		}
	}
	void show_moto33()
	{
		if (moto3.transform.position.x >= 0) {
			moto3.transform.position = new Vector3(moto3.transform.position.x - Time.deltaTime*10,0,0);
		}
	}
	void show_moto44()
	{
		if (moto4.transform.position.x >= 0) {
			moto4.transform.position = new Vector4(moto4.transform.position.x - Time.deltaTime*10,0,0);
		}
	}
	void show_moto55()
	{
		if (moto5.transform.position.x >= 0) {
			moto5.transform.position = new Vector4(moto5.transform.position.x - Time.deltaTime*10,0,0);
		}
	}
	void show_moto66()
	{
		if (moto6.transform.position.x >= 0) {
			moto6.transform.position = new Vector4(moto6.transform.position.x - Time.deltaTime*10,0,0);
		}
	}

	/// <summary>
	/// Always returns true; coins are granted only when the callback reports ShowResult.Finished,
	/// so a skipped or failed video gives nothing.
	/// </summary>
	public bool showUnityAd(){
		Advertisement.Show("rewardedVideo", new ShowOptions{
			resultCallback = delegate (ShowResult result) {
				if (result == ShowResult.Finished) {
					rewardCoins (null,0);
				}
			}});
		return true;
	}
	
	/// <summary>
	/// Returns false without trying once a Chartboost load failure has been seen, so OnClick falls
	/// back to Unity Ads; true only means the request was made, and the reward arrives later
	/// through didCompleteRewardedVideo.
	/// </summary>
	public bool showCBVideo(){
		Debug.Log ("showCBVideo Called");
		if (!CBFailed){
			Chartboost.showRewardedVideo(CBLocation.ItemStore);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Dispatches on the clicked control's name; each branch first plays the click sound from the
	/// SoundClick on Camera2.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "FreeCoin")
		{
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			rewardCounter = 0;
			if (!showCBVideo()){
				showUnityAd();
			}
		}
		if (control.name == "Muatien") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			// Prices are indexed by state_moto - 1, so state_moto must be 1 to 6. On success the
			// price is paid, a copy of hieuung_phaohoa is spawned one unit lower on z, the
			// motorcycle is marked owned and the parent's InfoMotor is refreshed; otherwise the
			// top-up flow on Bt_naptien opens.
			if (MotoState.dola >= MotoState.costMoneyMoto[MotoState.state_moto - 1]) {
					MotoState.dola -= MotoState.costMoneyMoto [MotoState.state_moto - 1];
					Instantiate (hieuung_phaohoa, new Vector3 (hieuung_phaohoa.transform.position.x, hieuung_phaohoa.transform.position.y, hieuung_phaohoa.transform.position.z - 1), hieuung_phaohoa.transform.rotation);
					MotoState.buyMoto [MotoState.state_moto - 1] = true;
					transform.parent.GetComponent<InfoMotor> ().GetInfo (MotoState.state_moto);

					if (GoogleAnalytics.instance) {
							GoogleAnalytics.instance.LogScreen ("Buy moto " + MotoState.state_moto + " dola ");
					}

			} else {
					GameObject.Find ("Bt_naptien").GetComponent<BuyIAB> ().naptien ();
			}

		}
		if(control.name== "Muavang")
		{
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			// Same flow as Muatien, paid in gold from costCoinMoto.
			if(MotoState.gold >= MotoState.costCoinMoto[MotoState.state_moto - 1])
			{
					MotoState.gold -= MotoState.costCoinMoto[MotoState.state_moto - 1];
					Instantiate(hieuung_phaohoa, new Vector3(hieuung_phaohoa.transform.position.x, hieuung_phaohoa.transform.position.y, hieuung_phaohoa.transform.position.z - 1), hieuung_phaohoa.transform.rotation);

					MotoState.buyMoto[MotoState.state_moto - 1] = true;
					transform.parent.GetComponent<InfoMotor>().GetInfo(MotoState.state_moto);
					if(GoogleAnalytics.instance)
					{
							GoogleAnalytics.instance.LogScreen("Buy moto " + MotoState.state_moto + " gold");
					}
			}
			else
			{
				GameObject.Find("Bt_naptien").GetComponent<BuyIAB>().naptien();
			}
		}
		if (control.name == "Bt_go") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			// Leaving for the Shop scene needs the current motorcycle to be owned; the fade starts
			// before LoadInfo.SaveInfo(1) runs in the same click.
			if (MotoState.buyMoto[MotoState.state_moto - 1] == true) {
				AutoFade.LoadLevel("Shop", 0.5f, 0.5f, Color.black);
				LoadInfo.SaveInfo (1);
			} else {
				AndroidLog.showToast("You must buy this car");
			}
		}
		if (control.name == "Bt_back") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black);
			LoadInfo.SaveInfo (1);
		}
		if (control.name == "Bt_achievement") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			MotoState.check_achievement_view = 2;
			AutoFade.LoadLevel("Achievement", 0.5f, 0.5f, Color.black);
			LoadInfo.SaveInfo (1);
		}
		if (control.name == "bt_backxe") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			check_back_next = 1;
			// Steps back, wrapping 1 to 6, and places the new motorcycle at x = 5 so Update slides
			// it left; from 1, moto6 is enabled at (5,0,0) and moto1 disabled.
			if(MotoState.state_moto == 1)
			{
				print("Con cho Lan");
				MotoState.state_moto = 6;
				moto6.SetActive(true);
				moto1.SetActive(false);
				moto6.transform.position = new Vector3(5,0,0);
			}
			else if(MotoState.state_moto == 2)
			{
				MotoState.state_moto = 1;
				moto1.SetActive(true);
				moto2.SetActive(false);
				moto1.transform.position = new Vector3(5,0,0);
			}
			else if(MotoState.state_moto == 3)
			{
				MotoState.state_moto = 2;
				moto2.SetActive(true);
				moto3.SetActive(false);
				moto2.transform.position = new Vector3(5,0,0);
			}
			else if(MotoState.state_moto == 4)
			{
				MotoState.state_moto = 3;
				moto3.SetActive(true);
				moto4.SetActive(false);
				moto3.transform.position = new Vector3(5,0,0);
			}
			else if(MotoState.state_moto == 5)
			{
				MotoState.state_moto = 4;
				moto4.SetActive(true);
				moto5.SetActive(false);
				moto4.transform.position = new Vector3(5,0,0);
			}
			else if(MotoState.state_moto == 6)
			{
				MotoState.state_moto = 5;
				moto5.SetActive(true);
				moto6.SetActive(false);	
				moto5.transform.position = new Vector3(5,0,0);
			}
			GameObject.Find("InfoMoto").GetComponent<InfoMotor>().GetInfo(MotoState.state_moto);
		}
		if (control.name == "bt_nextxe") {
			GameObject.Find("Camera2").GetComponent<SoundClick>().play_click();
			check_back_next = 2;
			// Steps forward, wrapping 6 to 1, and places the new motorcycle at x = -5 for a
			// rightward slide.
			if(MotoState.state_moto == 1)
			{
				MotoState.state_moto = 2;
				moto2.SetActive(true);
				moto1.SetActive(false);
				moto2.transform.position = new Vector3(-5,0,0);
			}
			else if(MotoState.state_moto == 2)
			{
				MotoState.state_moto = 3;
				moto3.SetActive(true);
				moto2.SetActive(false);	
				moto3.transform.position = new Vector3(-5,0,0);
			}
			else if(MotoState.state_moto == 3)
			{
				MotoState.state_moto = 4;
				moto4.SetActive(true);
				moto3.SetActive(false);	
				moto4.transform.position = new Vector3(-5,0,0);
			}
			else if(MotoState.state_moto == 4)
			{
				MotoState.state_moto = 5;
				moto5.SetActive(true);
				moto4.SetActive(false);	
				moto5.transform.position = new Vector3(-5,0,0);
			}
			else if(MotoState.state_moto == 5)
			{
				MotoState.state_moto = 6;
				moto6.SetActive(true);
				moto5.SetActive(false);	
				moto6.transform.position = new Vector3(-5,0,0);
			}
			else if(MotoState.state_moto == 6)
			{
				MotoState.state_moto = 1;
				moto1.SetActive(true);
				moto6.SetActive(false);	
				moto1.transform.position = new Vector3(-5,0,0);
			}
			GameObject.Find("InfoMoto").GetComponent<InfoMotor>().GetInfo(MotoState.state_moto);
		}


	}

	/// <summary>
	/// Walks the decimal string from its end, adding a comma after each third digit unless it is
	/// the first digit, then reverses. Example: 1234567 builds 765,432,1 and reverses to 1,234,567;
	/// 123456 gives 123,456 with no leading comma.
	/// </summary>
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
