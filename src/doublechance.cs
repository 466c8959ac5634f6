using UnityEngine;

public class doublechance : MonoBehaviour {

	public GameObject double_manager;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseUp(){
		// The panel is hidden before the purchase starts.
		double_manager.SetActive(false);
		AndroidManager.Instance.Buy("newyork_8");
	}
}
