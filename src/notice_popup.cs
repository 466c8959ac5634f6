using UnityEngine;

public class notice_popup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseUp(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvito.newyork");
	}
}
