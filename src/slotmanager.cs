/*
 * Handles the slot-selection buttons, acting only while slot_manager is active: slot_number1 shows
 * loading and opens the Lucky scene, and the other two open store pages in the browser.
 */
using UnityEngine;

public class slotmanager : MonoBehaviour {

	public GameObject loading;
	public GameObject slot_manager;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp(){
		if(slot_manager.activeSelf){
			if(name == "slot_number1"){
				loading.SetActive(true);
				Application.LoadLevel("Lucky");
			}
			else if(name == "slot_number2"){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvito.usa");
			}
			else if(name == "slot_number3"){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalvito.santa");
			}
		}
	}
}
