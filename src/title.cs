/*
 * Runs the title screen. Awake seeds PlayerPrefs defaults on first launch. Start waits on a remote
 * version number, showing the popup and setting state to 1 when the server's version is newer, and
 * otherwise fetching a sale string into MoreGameProcessor.bigsale. While state is 0, a click
 * either opens the daily scene or shows loading and lets Update count frames before it loads the
 * Lobby.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net;

public class title : MonoBehaviour {

	public long old_time;
	public int state;

	public int loading_type;
	public GameObject loading;
	void Awake () {
		// A missing Coins key marks a first run, so the level and experience keys are set
		// alongside it.
		if (!PlayerPrefs.HasKey("Coins")) {
			PlayerPrefs.SetFloat("Coins", 1000);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetFloat("Experience", 0);
			PlayerPrefs.SetFloat("LastLevelExperience", 0);
			PlayerPrefs.SetFloat("ExperienceToLevel", 1000);
		}

		if (!PlayerPrefs.HasKey("DallyTime")) {
			PlayerPrefs.SetInt("DallyTime", 0);
		}

		if (!PlayerPrefs.HasKey("BonusTime1")) {
			PlayerPrefs.SetString("BonusTime1", DateTime.Now.AddMinutes(60).Ticks.ToString());
		}

		if(!PlayerPrefs.HasKey("FunCheck")){
			PlayerPrefs.SetInt("FunCheck", 0);
		}

		if(!PlayerPrefs.HasKey("TripleChance")){
			PlayerPrefs.SetInt("TripleChance", 0);
		}

		if(!PlayerPrefs.HasKey("BigSale")){
			PlayerPrefs.SetString("BigSale", "0");
		}

		if(!PlayerPrefs.HasKey("GembleChance")){
			PlayerPrefs.SetString("GembleChance", "0");
		}
	}

	void Start () {
		Screen.SetResolution(Screen.width, Screen.height, true);
		GameObject popup = GameObject.Find("popup");
		popup.SetActive(false);
		// A failed check returns 2, which still takes the sale branch and leaves state unchanged.
		if(VersionCheck(100)==1){
			popup.SetActive(true);
			state = 1;
		}
		else{
			MoreGameProcessor.bigsale = GetBigSale();
			PlayerPrefs.SetString("BigSale", MoreGameProcessor.bigsale);
		}
	}

	void Update () {
		// loading_type goes up by one each frame from 1, so the Lobby loads on the eleventh frame
		// after the click, with the loading object shown meanwhile.
		if(loading_type >10){
			Application.LoadLevel("Lobby");
		}
		if(loading_type >0){
			loading_type += 1;
		}
	}

	int VersionCheck(int client_version){
		try{
			WebClient client = new TimeoutWebClient();
			var bytes = client.DownloadData("http://zaldevex.azurewebsites.net/paris_update.txt");
			string str = Encoding.UTF8.GetString(bytes);
			int version = int.Parse(str);
			if(client_version < version)
				return 1;
		}
		catch(Exception e){
			UnityEngine.Debug.Log(e.ToString());
			return 2;
		}
		return 0;
	}

	string GetBigSale(){
		try{
			WebClient client = new TimeoutWebClient();
			var bytes = client.DownloadData("http://zaldevex.azurewebsites.net/paris_bigsale.txt");
			return Encoding.UTF8.GetString(bytes);
		}
		catch(Exception e){
			UnityEngine.Debug.Log(e.ToString());
			// Falls back to "0", the same value Awake seeds BigSale with.
			return "0";
		}
	}

	void OnMouseUp () {
		if(state == 0){
			// DallyTime is checked against today's day number in the same way rullrec checks
			// TripleChance, and a mismatch sends the player to the Dally scene.
			if(PlayerPrefs.GetInt("DallyTime") != (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay)){
				Application.LoadLevel("Dally");
			}
			else{
				loading_type=1;
				loading.SetActive(true);
			}
		}
	}


	void OnGUI(){

	}
}

// Gives up on a request after five seconds, so a slow or unreachable network can't hold the game's frame longer.
public class TimeoutWebClient : WebClient {
	protected override WebRequest GetWebRequest(Uri address){
		WebRequest request = base.GetWebRequest(address);
		request.Timeout = 5000;
		return request;
	}
}
