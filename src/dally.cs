/*
 * Daily reward sequence. Start rolls three amounts into text, and after two seconds in state 0
 * Update swaps reward_type for the luckybox. Clicks in states 1 to 3 play a sound and reveal
 * text1, then text3, then text2 into reward_value, and the last click also shows inapp_manager.
 */
using System;
using UnityEngine;

public class dally : MonoBehaviour {

	public GameObject reward_obj;
	public GameObject reward_type;
	public GameObject luckybox;
	public GameObject inapp_manager;
	public TextMesh reward_text;
	public TextMesh reward_value;
	public TextMesh reward_text1;
	public TextMesh reward_text2;
	public TextMesh reward_text3;
	public GameObject luckybox1;
	public GameObject luckybox2;
	public GameObject luckybox3;
	int state;

	public AudioSource Audio;
	public AudioClip WINNER;
	float tm;
	// Use this for initialization
	void Start () {
		luckybox.SetActive(false);
		// Random.Range(1,3) with ints returns 1 or 2, so the amounts are 100 or 200, 1,000,000 or
		// 2,000,000, and 200 or 400.
		reward_text1.text = (UnityEngine.Random.Range(1,3)*100).ToString();
		reward_text2.text = (UnityEngine.Random.Range(1,3)*1000000).ToString();
		reward_text3.text = (UnityEngine.Random.Range(1,3)*200).ToString();
	}

	void OnMouseUp(){
		if (state > 0 && state < 4){
			Debug.Log ("click sss");
			Audio.volume = 100f;
			Audio.PlayOneShot(WINNER);
			if(state == 1){
				reward_value.text = reward_text1.text;
				luckybox1.SetActive(false);
				reward_obj.SetActive(true);
			}else if(state == 2){
				reward_value.text = reward_text3.text;
				luckybox3.SetActive(false);
				reward_obj.SetActive(true);
			}else if(state == 3){
				reward_value.text = reward_text2.text;
				inapp_manager.SetActive(true);
			}
			// After the third click state is 4, so further clicks do nothing.
			state ++;
				// Today's day count is stored, so the same date of another month is another day.
				PlayerPrefs.SetInt("DallyTime",(int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay));
		}
	}

	// Update is called once per frame
	void Update () {
		if(state == 0){
			tm += Time.deltaTime;
			if(tm > 2){
				reward_type.SetActive(false);
				luckybox.SetActive(true);
				state = 1;
				tm = 0;
			}
		}
	}
}
