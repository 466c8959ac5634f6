/*
 * Double-or-nothing pick on red, mirroring the black button. A win, 6 chances in 10, lights Red,
 * doubles Value and copies it to rullrec.temp_value. A loss lights Black and sets Value to "0".
 * Update clears the markers after the result shows, then handles a zero Value through SlotIcon or
 * gemblemanager.
 */
using UnityEngine;
using System;

public class gemble_red : MonoBehaviour {
	
	public GameObject Red;
	public GameObject Black;
	public GameObject SlotIcon;
	public TextMesh Value;
	
	bool waiting;
	long oldTime;
	public AudioSource Audio;
	public AudioClip Button_click;
	// Use this for initialization
	void Start () {
		rullrec.temp_value = Value.text;
	}
	
	// Update is called once per frame
	void Update () {
		if(waiting == true){
			// Truncating division means the result stays up until two whole seconds have passed;
			// at 1.9 s the quotient is still 1.
			if((DateTime.Now.Ticks - oldTime) / TimeSpan.TicksPerSecond > 1){
				waiting = false;
				Red.SetActive(false);
				Black.SetActive(false);
				if(Value.text == "0"){
					if(SlotIcon != null){
						if(!SlotIcon.activeSelf)
							SlotIcon.SetActive(true);
					}else{
						GameObject manager = GameObject.Find("gemblemanager");
						manager.SetActive(false);
					}
				}
			}
		}
	}
	
	void OnMouseUp(){
		Audio.volume = 100f;
		Audio.PlayOneShot(Button_click);
		int random_number = UnityEngine.Random.Range(0,10);
		if ( waiting == false )
		{
			// Range(0,10) returns 0 to 9, so values 0 to 5 win, six of ten; "150" becomes "300".
			if(random_number < 6){
				Red.SetActive(true);
				Black.SetActive(false);
				Value.text = (int.Parse(Value.text)*2).ToString();
				rullrec.temp_value = Value.text;
			}else{
				Red.SetActive(false);
				Black.SetActive(true);
				Value.text = "0";
			}
			oldTime = System.DateTime.Now.Ticks;
			waiting = true;
		}
	}
}
