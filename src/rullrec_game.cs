/*
 * Runs the in-game bonus wheel as a state machine kept in start_text. When something writes "1",
 * Update picks a duration and segment and moves to "2", and SpinWheel then turns the wheel each
 * frame until the time runs out. It then pays line_text times reward_coin[segment+1] into Coins,
 * resets start_text to "0" and sets temp_state to "1".
 */
using UnityEngine;

public class rullrec_game : MonoBehaviour {
	private float tm;
	private int segment;
	private bool spinning;
	public int rand_count;
	public TextMesh special_bonus;
	public TextMesh start_text;
	public TextMesh line_text;
	public TextMesh temp_state;
	public AudioClip Effect;
	public AudioClip Reward;
	public AudioSource Audio;
	public int spin_count;
	
	private	int []reward_coin = {
		3000, 1000,  2000,	1500,	4000,	250,	500, 	1750, 	1000000, 750,	 1250,  2500,  3000
	};
	public int []rotate_z = {
		30, 60,  90,	120,	150,	180,	210, 	240, 	270, 300,	 330,  360
	};

	void Start () {

	}

	void Update () {

		switch (start_text.text) {
		case "1":
			rand_count = UnityEngine.Random.Range(2,4);
			segment = UnityEngine.Random.Range(0,11);
			// Only the first five spins exclude segment 7, the 1000000 payout.
			if(spin_count < 5){
				if(segment == 7)
					segment = 0;
			}
			start_text.text = "2";
			Audio.PlayOneShot(Effect);
			spin_count++;
			break;
		case "2":
			SpinWheel();
			break;
		default:
			break;
		}
	}

	void OnMouseUp(){
		
	}


	void SpinWheel()
	{
		tm += Time.deltaTime;
		if((int)tm <= rand_count){
			transform.rotation *= Quaternion.Euler(new Vector3(0,0,30));
		}
		if((int)tm > rand_count){
			transform.rotation = new Quaternion();
			transform.rotation = Quaternion.Euler(new Vector3(0,0,rotate_z[segment]));
			// For example, line_text 3 and segment 2 pay 3 × 1500 = 4500.
			special_bonus.text= (int.Parse(line_text.text) * reward_coin[segment + 1]).ToString();
			float coins = PlayerPrefs.GetFloat("Coins");
			PlayerPrefs.SetFloat("Coins", coins + int.Parse(special_bonus.text));
			tm = 0;
			segment = 0;
			start_text.text = "0";
			temp_state.text = "1";
			Audio.Stop();
				Audio.PlayOneShot(Reward);
		}
	}
}
