/*
 * Spins a bonus wheel by turning its transform 30 degrees each frame, then snaps it to
 * rotate_z[segment], shows reward_coin[segment+1] in special_bonus and enables reward_manager. A
 * spin starts once per day in Start, or as a tripled spin whenever the static inapp_success flag
 * is raised.
 */
using UnityEngine;
using System;


public class rullrec : MonoBehaviour {

	public GameObject reward_manager;
	public GameObject double_manager;
	public static string temp_value="0";
	private float tm;
	private int segment;
	private bool spinning;
	public int rand_count;
	public TextMesh special_bonus;
	public static bool inapp_success;
	private bool isTriple;

	private	int []reward_coin = {
		3000, 1000,  2000,	1500,	4000,	250,	500, 	1750, 	1000000, 750,	 1250,  2500,  3000
	};
	public int []rotate_z = {
		30, 60,  90,	120,	150,	180,	210, 	240, 	270, 300,	 330,  360
	};

	void Start () {
		// The count of whole days in DateTime ticks is the daily key, so the free spin fires only
		// on the first Start of a new day.
		if(PlayerPrefs.GetInt("TripleChance") != (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay)){
			PlayerPrefs.SetInt("TripleChance", (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay));
			spinning= true;
			rand_count = UnityEngine.Random.Range(2,4);
			segment = UnityEngine.Random.Range(0,11);
			// Segment 7 would pay reward_coin[8], the 1000000 entry, so the daily spin moves it to
			// 0.
			if(segment == 7)
				segment = 0;
		}
	}

	void Update () {
		SpinWheel();
		if(inapp_success){
			spinning= true;
			inapp_success = false;
			rand_count = UnityEngine.Random.Range(3,6);
			segment = UnityEngine.Random.Range(0,11);
			isTriple = true;
		}
	}

	void OnMouseUp(){
		if(spinning == false)
		{
			double_manager.SetActive(true);
		}
	}


	void SpinWheel()
	{
		if(spinning){
			tm += Time.deltaTime;
			// With rand_count 2, the wheel turns while tm is below 3 seconds, holds its final
			// angle from 3, and finishes once tm reaches 4.
			if((int)tm <= rand_count){
				transform.rotation *= Quaternion.Euler(new Vector3(0,0,30));
			}
			if((int)tm > rand_count){
				transform.rotation = new Quaternion();
				transform.rotation = Quaternion.Euler(new Vector3(0,0,rotate_z[segment]));
				if((int)tm > rand_count + 1){
					spinning = false;
					if(isTriple){
						special_bonus.text = (reward_coin[segment+1]*3).ToString();
						isTriple = false;
					}
					else
						special_bonus.text = reward_coin[segment+1].ToString();
					tm = 0;
					segment = 0;
					reward_manager.SetActive(true);
				}
			}
		}
	}
}
