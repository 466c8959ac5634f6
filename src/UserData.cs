/*
 * Keeps its object across loads and fills the Coins and Level texts and the Exp Bar width from
 * saved values, both on waking and whenever either public method is called.
 */
using UnityEngine;

public class UserData : MonoBehaviour {

	// Kept across scenes: Gemble, in the slot scene, finds the "UserData(Clone)" that Lobby made.
	void Awake () {
		DontDestroyOnLoad(gameObject);
		GetCoinUpdate();
		GetExpUpdate();
	}

	public void GetCoinUpdate () {
		GameObject.Find("Coins").GetComponent<TextMesh>().text = ((long)PlayerPrefs.GetFloat("Coins")).ToString();
	}

	public void GetExpUpdate () {
		GameObject.Find("Level").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Level").ToString();
		float last_level = PlayerPrefs.GetFloat("LastLevelExperience");
		Transform exp_bar = GameObject.Find("Exp Bar").transform;
		Vector3 scale = exp_bar.localScale;
		// The share of the current level done: Experience 500, LastLevelExperience 0 and
		// ExperienceToLevel 1000 give 0.5.
		scale.x = (PlayerPrefs.GetFloat("Experience") - last_level) / (PlayerPrefs.GetFloat("ExperienceToLevel") - last_level);
		exp_bar.localScale = scale;
	}
}
