/*
 * Click handler shared by several buttons, which choose their action by GameObject name. Each
 * click plays the click sound, then swaps which of manager and slot_manager is active. fun_bg and
 * fun_yes act only while bigsale_manager is hidden, and fun_yes also sets FunCheck, adds 10000
 * coins and opens a store page.
 */
using UnityEngine;

public class ad_ok : MonoBehaviour {

	public AudioSource Audio;
	public AudioClip Button_click;
	public GameObject manager;
	public GameObject slot_manager;
	public GameObject bigsale_manager;


	// Use this for initialization
	void Start () {
	
	}

	void OnMouseUp(){
		Debug.Log ("button ok");
		Audio.volume = 100f;
		Audio.PlayOneShot (Button_click);

		if (this.gameObject.name == "ad_ok") {
			manager.SetActive (false);
			slot_manager.SetActive (true);
		} else if (this.gameObject.name == "freecoin") {
			slot_manager.SetActive (false);
			manager.SetActive (true);       
		} else if (this.gameObject.name == "fun_bg") {
			if (!bigsale_manager.activeSelf) {
				manager.SetActive (false);
				slot_manager.SetActive (true);
			}
		} else if (this.gameObject.name == "fun_yes") {
			if (!bigsale_manager.activeSelf) {
				manager.SetActive (false);
				slot_manager.SetActive (true);

				PlayerPrefs.SetInt ("FunCheck", 1);
				// Coins is kept as a float; a missing key reads as 0.
				float coins = PlayerPrefs.GetFloat ("Coins");
				PlayerPrefs.SetFloat ("Coins", coins + 10000.0f);

				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalvito.paris");
			}
		} else if (this.gameObject.name == "buy_game") {
			manager.SetActive (true);
		} else if (this.gameObject.name == "ad_ok_game") {
			manager.SetActive (false);
		}
	}
}
