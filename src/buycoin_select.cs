/*
 * Radio-style selector for coin packages. Six buttons share this script, and a click on the one
 * whose name matches shows only its own highlight renderer and writes its zero-based index into
 * buy_text. The index is kept as text so other code can read it back.
 */
using UnityEngine;

public class buycoin_select : MonoBehaviour {

	public GameObject buycoin1;
	public GameObject buycoin2;
	public GameObject buycoin3;
	public GameObject buycoin4;
	public GameObject buycoin5;
	public GameObject buycoin6;
	public TextMesh buy_text;

	
	// Use this for initialization

	void Start () {
		// buycoin1 is left untouched, so the first package keeps whatever state the scene gives it
		// and looks selected by default.
		buycoin2.renderer.enabled = false;
		buycoin3.renderer.enabled = false;
		buycoin4.renderer.enabled = false;
		buycoin5.renderer.enabled = false;
		buycoin6.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseUp()
	{
		Debug.Log (base.name);
	
		// Names other than buycoin_1 to buycoin_6 match no case and change nothing.
		switch (base.name){
		
		// Every case switches the other five highlights off as well, so exactly one is visible
		// after a matched click, whatever was showing before.
		case "buycoin_1":
			buycoin1.renderer.enabled = true;
			buycoin2.renderer.enabled = false;
			buycoin3.renderer.enabled = false;
			buycoin4.renderer.enabled = false;
			buycoin5.renderer.enabled = false;
			buycoin6.renderer.enabled = false;
			// The text is one less than the number in the name: buycoin_1 writes "0" and buycoin_6
			// writes "5".
			buy_text.text = "0";
			break;
			
		case "buycoin_2":
			buycoin1.renderer.enabled = false;
			buycoin2.renderer.enabled = true;
			buycoin3.renderer.enabled = false;
			buycoin4.renderer.enabled = false;
			buycoin5.renderer.enabled = false;
			buycoin6.renderer.enabled = false;
			buy_text.text = "1";
			break;
			
		case "buycoin_3":
			buycoin1.renderer.enabled = false;
			buycoin2.renderer.enabled = false;
			buycoin3.renderer.enabled = true;
			buycoin4.renderer.enabled = false;
			buycoin5.renderer.enabled = false;
			buycoin6.renderer.enabled = false;
			buy_text.text = "2";
			break;
			
		case "buycoin_4":
			buycoin1.renderer.enabled = false;
			buycoin2.renderer.enabled = false;
			buycoin3.renderer.enabled = false;
			buycoin4.renderer.enabled = true;
			buycoin5.renderer.enabled = false;
			buycoin6.renderer.enabled = false;
			buy_text.text = "3";
			break;
			
		case "buycoin_5":
			buy_text.text = "4";
			
			buycoin1.renderer.enabled = false;
			buycoin2.renderer.enabled = false;
			buycoin3.renderer.enabled = false;
			buycoin4.renderer.enabled = false;
			buycoin5.renderer.enabled = true;
			buycoin6.renderer.enabled = false;
			break;
			
		case "buycoin_6":
			buycoin1.renderer.enabled = false;
			buycoin2.renderer.enabled = false;
			buycoin3.renderer.enabled = false;
			buycoin4.renderer.enabled = false;
			buycoin5.renderer.enabled = false;
			buycoin6.renderer.enabled = true;
			buy_text.text = "5";
			break;
			
			
			
		}
	}
}
