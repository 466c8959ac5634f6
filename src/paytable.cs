using UnityEngine;

public class paytable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp()
	{
		gameObject.SetActive(false);
	}
}
