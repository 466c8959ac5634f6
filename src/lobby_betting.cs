/*
 * Drives a stake-picking popup, with a copy of the script on each button and the object's name
 * choosing what a click does. The stake is kept as text in reward_value, starting at the saved
 * Coins capped at 1000. The arrow buttons reset or double it, gemble_ok takes it from Coins and
 * shows it in gemble_total_value, and the other buttons swap the popup with active_manager. The
 * replay button shares the static rullrec.inapp_success flag with rullrec.
 */
using UnityEngine;

public class lobby_betting : MonoBehaviour {

	public TextMesh reward_value;
	public TextMesh gemble_total_value;
	public GameObject gemble_popup;
	public GameObject active_manager;
	private float coins;
	// Use this for initialization

	void Start () {
		coins = PlayerPrefs.GetFloat("Coins");
		if (coins < 1000)
		{
			reward_value.text = coins.ToString();
		}
		else
		{
			reward_value.text = "1000";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(name=="replay_ok" && rullrec.inapp_success){
			Debug.Log ("inapp event2");
			gemble_popup.SetActive(false);
			rullrec.inapp_success = false;
			gemble_total_value.text = rullrec.temp_value;
		}
	}

	void OnMouseUp(){
		switch(name){
		case "left_button":
			coins = PlayerPrefs.GetFloat("Coins");
			if (coins < 1000)
			{
				reward_value.text = coins.ToString();
			}
			else
			{
				reward_value.text = "1000";
			}
			break;
		case "right_button":
			coins = PlayerPrefs.GetFloat("Coins");
			// Doubles the stake only while Coins covers the doubled amount, otherwise sets it to
			// all Coins cut to whole units: stake 1000 with 1500 coins gives 1500, and with 2500
			// coins gives 2000.
			if (coins >= int.Parse(reward_value.text) * 2)
			{
				reward_value.text = (int.Parse(reward_value.text) * 2).ToString();
			}
			else
			{
				reward_value.text = ((long)coins).ToString();
			}
			break;
		case "cancel":
			gemble_popup.SetActive(false);
			active_manager.SetActive(true);
			break;
		case "replay_cancel":
			gemble_popup.SetActive(false);
			active_manager.SetActive(true);
			GameObject gem_manager = GameObject.Find("gemblemanager");
			if(gem_manager != null){
				gem_manager.SetActive(false);
			}
			break;
		case "replay_ok":
			// The first replay is free, marked by flipping GembleChance from "0" to "1"; later
			// replays start a purchase instead.
			if(PlayerPrefs.GetString("GembleChance")=="0"){
				PlayerPrefs.SetString("GembleChance", "1");
				rullrec.inapp_success = true;
			}
			else{
				AndroidManager.Instance.Buy("newyork_replay");
			}
			break;
		case "gemble_ok":
			// A zero stake leaves the popup open and Coins untouched.
			if(reward_value.text != "0"){
				coins = PlayerPrefs.GetFloat("Coins");
				PlayerPrefs.SetFloat("Coins", coins - int.Parse(reward_value.text));
				gemble_total_value.text = reward_value.text;
				gemble_popup.SetActive(false);
				active_manager.SetActive(true);
			}
			break;
		case "GiftBonus":
			if(active_manager.activeSelf){
				active_manager.SetActive(false);
				gemble_popup.SetActive(true);
				coins = PlayerPrefs.GetFloat("Coins");
				if (coins < 1000)
				{
					reward_value.text = coins.ToString();
				}
				else
				{
					reward_value.text = "1000";
				}
			}
			break;
		}
	}
}
