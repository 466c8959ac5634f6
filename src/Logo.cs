/*
 * Splash screen that draws bg over the whole screen on every GUI pass and, two seconds after
 * Start, loads the Title scene.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public long old_time;
	public int state;
	public Texture bg;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		Screen.SetResolution(Screen.width,Screen.height,true);
		old_time = System.DateTime.Now.Ticks;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
		switch(state){
		case 0:
			// A DateTime tick is 100 ns, so 20,000,000 ticks is two seconds; state becomes 1 so
			// the load is requested only once.
			if(System.DateTime.Now.Ticks - old_time > 20000000){
				state = 1;
				Application.LoadLevel ("Title");
			}
			break;
		}
	}


}
