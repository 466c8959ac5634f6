using UnityEngine;

public class bonus_collect : MonoBehaviour {

	public GameObject reward_manager;
	public AudioClip Button_click;
	public AudioSource Audio;
	public GameObject Slot_icon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		// Acts only while the slot icon is visible. Hiding it makes a second tap do nothing.
		if (Slot_icon.activeSelf == true) {
			Audio.volume = 100f;
			Audio.PlayOneShot (Button_click);

			reward_manager.SetActive (true);
			Slot_icon.SetActive (false);
		}
	}
}
