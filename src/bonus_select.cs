/*
 * Bonus pick. Each clicked object hides itself and draws a reward of 200 to 2900 in steps of 100.
 * It lowers the bonus_left counter and adds the reward to bonus_score, with all three values held
 * as TextMesh text. When bonus_left reaches "0", the result object appears showing the total.
 */
using System;
	using UnityEngine;
	
public class bonus_select : MonoBehaviour {
	
	public TextMesh reward_text;
	public TextMesh bonus_left;
	public TextMesh bonus_score;
	public TextMesh bonus_result;
	public GameObject bonus_result_object;
	
	// Use this for initialization
	void Start () {
		bonus_result_object.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		Debug.Log("bonus select");
		GameObject bonus = GameObject.Find(transform.name);
		bonus.SetActive(false);
		
		reward_text.text = (UnityEngine.Random.Range(2,30)*100).ToString();
		bonus_left.text = (int.Parse(bonus_left.text)-1).ToString();
		bonus_score.text =  (int.Parse(bonus_score.text)+int.Parse(reward_text.text)).ToString();
		
		// Compared as text, so only an exact "0" shows the result.
		if(bonus_left.text == "0"){
			bonus_result_object.SetActive(true);
			bonus_result.text = "TOTAL = $"+ int.Parse(bonus_score.text);
		}
	}
}
