// Stand-in for the Android billing bridge, a store plug-in that these machines lack. Buy logs the product and
// answers unpaid: it never sets rullrec.inapp_success, which only the store's success would set.
using UnityEngine;

public class AndroidManager {

	public static AndroidManager Instance = new AndroidManager();

	public void Buy (string product) {
		Debug.Log("buy " + product + ": unpaid");
	}
}
