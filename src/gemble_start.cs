using UnityEngine;

public class gemble_start : MonoBehaviour {

	public GameObject gemble;
	public TextMesh win_value;
	public TextMesh gemble_value;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		gemble.SetActive(true);
		// The win display is cleared after copying, so the stake now lives only in the gamble
		// value.
		gemble_value.text = win_value.text;
		win_value.text = string.Empty;
	}
}
