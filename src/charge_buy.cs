/*
 * Drives the coin-shop popups and starts purchases. Many buttons share this script, and OnMouseUp
 * branches on the GameObject's name. Most cases swap buycoin_manager and close_manager, a few only
 * when close_manager is currently active, and the purchase buttons pass a product id to
 * AndroidManager.Instance.Buy. On the fullsale_button object, Update watches the shared
 * rullrec.inapp_success flag and grants the full-sale bundle once it is set.
 */
using System;
using UnityEngine;

public class charge_buy : MonoBehaviour {

	public GameObject buycoin_manager;
	public GameObject close_manager;
	public GameObject active_manager;
	public TextMesh LobbyState;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared in the same frame, so each success grants once: 10,000,000 coins,
		// level 20, the three experience values, and LobbyState set to "2".
		if(base.name == "fullsale_button" && rullrec.inapp_success == true){
			float coins = PlayerPrefs.GetFloat("Coins");
			PlayerPrefs.SetFloat("Coins",coins+10000000.0f);
			PlayerPrefs.SetInt("Level",20);
			PlayerPrefs.SetFloat("Experience",1600000);
			PlayerPrefs.SetFloat("LastLevelExperience",1600000);
			PlayerPrefs.SetFloat("ExperienceToLevel",6400000);
			LobbyState.text = "2";
			rullrec.inapp_success = false;
		}
	}
	
	void OnMouseUp()
	{
		switch (base.name){
		case "charge_buy":
			// Opens the shop only while close_manager is active; a click at any other time does
			// nothing.
			if(close_manager.activeSelf == true){
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
			}
			break;
			
		case "buy_game":
			close_manager.SetActive(false);
			buycoin_manager.SetActive(true);
			break;
			
		case "setting":
			buycoin_manager.SetActive(true);
			close_manager.SetActive(false);
			active_manager.SetActive(true);
			break;
			
		case "auto_stop" :
			buycoin_manager.SetActive(false);
			close_manager.SetActive(false);
			active_manager.SetActive(true);
			break;
			
		case "freecoin":
			if(close_manager.activeSelf == true){
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
			}
			break;
			
		case "buycoin_bg":
			buycoin_manager.SetActive(false);
			close_manager.SetActive(true);
			break;
		
		case "bigsale_manager":
			close_manager.SetActive(false);
			buycoin_manager.SetActive(true);
			break;
			
		case "fullsale_manager":
			close_manager.SetActive(false);
			buycoin_manager.SetActive(true);
			break;
			
		case "sale_bg":
			buycoin_manager.SetActive(false);
			close_manager.SetActive(true);
			break;
			
		case"vip_bg":
			buycoin_manager.SetActive(false);
			close_manager.SetActive(true);
			break;
			
		case "vip_icon":
			if(close_manager.activeSelf == true){
				close_manager.SetActive(false);
				buycoin_manager.SetActive(true);
			}
			break;
			
		case "vip_join":
			buycoin_manager.SetActive(false);
			close_manager.SetActive(true);

			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dalvito.viphawaii");
			break;

				
		case "buycoin_button":
		
			// buycoin_text holds a zero-based index, so "2" gives newyork_3; text that is not an
			// integer makes int.Parse throw.
			TextMesh text = GameObject.Find("buycoin_text").GetComponent<TextMesh>();
			String buy_value = "newyork_"+(int.Parse(text.text)+1);
			Debug.Log(buy_value);
			AndroidManager.Instance.Buy (buy_value);
			break;
			
		case "sale_button":
			Debug.Log ("buy_sale_charge22");
			AndroidManager.Instance.Buy ("newyork_sale");
			break;
		
		case "bigsale_button":
			Debug.Log("big_sale_charge");
			AndroidManager.Instance.Buy("newyork_bigsale");
			break;
		
		case "fullsale_button":
			Debug.Log ("full_sale_charge");
			AndroidManager.Instance.Buy ("newyork_fullsale");
			break;
			
		}
	}
}
