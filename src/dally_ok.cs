/*
 * Buttons for the daily reward popup, chosen by GameObject name: ok adds the number in
 * reward_value to Coins and closes the popup, cancel closes it and loads Lobby, and inapp_ok
 * starts a purchase. On the inapp_ok object, Update waits for rullrec.inapp_success, then pays the
 * reward, clears the flag and loads Lobby.
 */
using UnityEngine;

public class dally_ok : MonoBehaviour {

	public TextMesh reward_value;
	public GameObject reward_obj;
	public AudioClip Button_click;
	public AudioSource Audio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(base.name == "inapp_ok" && rullrec.inapp_success == true){
			Debug.Log ("inapp event1");
			Audio.PlayOneShot(Button_click);
			float coins = PlayerPrefs.GetFloat("Coins");
			// reward_value must hold a plain integer, because text such as "1,000,000" makes
			// int.Parse throw.
			PlayerPrefs.SetFloat("Coins",coins + int.Parse(reward_value.text));
			
			reward_obj.SetActive(false);
			rullrec.inapp_success = false;
			Application.LoadLevel("Lobby");
		}
	}
	
	void OnMouseUp(){
		if(base.name == "inapp_ok"){
			AndroidManager.Instance.Buy ("newyork_daily");
		}else if(base.name == "ok"){
			Audio.PlayOneShot(Button_click);
			float coins = PlayerPrefs.GetFloat("Coins");
			PlayerPrefs.SetFloat("Coins",coins + int.Parse(reward_value.text));
			reward_obj.SetActive(false);
		}else if(base.name == "cancel"){
			reward_obj.SetActive(false);
			Application.LoadLevel("Lobby");
		}
	}
}
