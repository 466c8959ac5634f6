/*
 * Coin gacha flow shared by several objects that branch on GameObject name. CoinGacha, while
 * active_manager is showing, opens the popup and the coin animation object. That object's own
 * Update switches to reward_manager after two seconds. A box click starts a purchase, and on
 * gacha_box1 Update rolls the prize once rullrec.inapp_success is set, then clears the flag.
 */
using System;
using UnityEngine;

public class gacha : MonoBehaviour {

	public GameObject gacha_popup;
	public GameObject active_manager;
	public GameObject reward_manager;
	public GameObject gacha_coin_manager;
	public TextMesh reward_value;
	float tm;
	int state;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(base.name == "gacha_coin_manager"){
			tm += Time.deltaTime;
			if(tm > 2.0f){
				tm = 0;
				gacha_coin_manager.SetActive(false);
				reward_manager.SetActive(true);
			}
		}else if(base.name == "gacha_box1" && rullrec.inapp_success == true){
			// Range(0,10) gives 0 to 9: 0 to 2 pays 500,000 (30%), 3 and 4 pay 5,000,000 (20%),
			// and 5 to 9 pay 100,000 (50%).
			int rate = UnityEngine.Random.Range(0,10);
			if(rate < 3){
				float coins = PlayerPrefs.GetFloat("Coins");
				PlayerPrefs.SetFloat("Coins",coins + 500000);
				reward_value.text = "500,000 $";
			}else if(rate < 5) {
				float coins = PlayerPrefs.GetFloat("Coins");
				PlayerPrefs.SetFloat("Coins",coins + 5000000);
				reward_value.text = "5,000,000 $";
			}else if(rate > 4) {
				float coins = PlayerPrefs.GetFloat("Coins");
				PlayerPrefs.SetFloat("Coins",coins + 100000);
				reward_value.text = "100,000 $";
			}
			gacha_popup.SetActive(false);
			reward_manager.SetActive(true);
			rullrec.inapp_success = false;
		}
	}
	
	void OnMouseUp(){
		switch(base.name){
			
		case "gacha_box1":
		case "gacha_box2":
		case "gacha_box3":
			Debug.Log ("gacha_in-app");
			AndroidManager.Instance.Buy ("newyork_gacha");
			break;
			
		case "CoinGacha":
			if(active_manager.activeSelf == true){
			gacha_popup.SetActive(true);
			
			active_manager.SetActive(false);
			reward_manager.SetActive(false);
			gacha_coin_manager.SetActive(true);
			// Resets the timer on the animation object's own gacha instance so each opening waits
			// the full two seconds.
			gacha_coin_manager.GetComponent<gacha>().tm = 0;
			}
			break;
			
		case "gacha_cancel":
			gacha_popup.SetActive(false);
			active_manager.SetActive(true);
			break;
			
		case "gacha_reward_ok":
			gacha_popup.SetActive(false);
			active_manager.SetActive(true);
			break;
			
		}
	}	
}
