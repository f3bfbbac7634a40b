/*
 * Starts background audio once, on the first Update, if MotoState.check_sound allows it, pauses it
 * whenever sound is off, and plays click one-shots through play_click.
 */
using UnityEngine;

public class SoundClick : MonoBehaviour {
	public AudioClip sound_click;
	bool check_sound = true;
	// Use this for initialization
	void Start () {
		audio.Pause ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!MotoState.check_sound) {
			audio.Pause();
		}
		if (check_sound) {
						if (MotoState.check_sound)
								audio.Play ();
						check_sound = false;
				}
	}
	public void play_click()
	{
		if (MotoState.check_sound) {
			audio.PlayOneShot (sound_click);
		}
	}
	public void play_nen(){
		audio.Play ();
	}
}
