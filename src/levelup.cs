using UnityEngine;

public class levelup : MonoBehaviour {

	public AudioClip BGM;
	public AudioSource Audio;

	// Use this for initialization
	void Start () {
		// Stop whatever this source was playing, then play the level-up clip once.
		Audio.Stop();
		Audio.PlayOneShot(BGM);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
