/*
 * Shows a scrollable list of other games. After five frames, Update starts calling GameListLoad,
 * which downloads a '$'-separated list, builds game_list and starts one coroutine per entry to
 * fetch its icon. OnGUI draws the header and each loaded icon in 120-pixel rows offset by
 * slot_icon_start_y, which mouse drags in Update move, and a release over an entry's right-hand
 * area opens its Url. game_list is static, so a loaded list is kept across scenes and later calls
 * skip the download.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net;
using System.Collections;
using System.Collections.Generic;

public class MoreGameProcessor : MonoBehaviour {

	public static GameInfo[] game_list = new GameInfo[0];
	private float slot_icon_start_y;
	public static string bigsale = "0";
	private float now_pos_y;
	private bool draw_ok = false;
	private bool loading;
	private int loading_cnt;
	public Texture2D top_image;


	void Start () {
		slot_icon_start_y = 70f;
		loading = false;
	}

	/// <summary>
	/// Coroutine: waits for the download, then stores the texture on the entry fetched before the
	/// wait; on error Icon stays null and OnGUI skips that row.
	/// </summary>
	public IEnumerator GetWebImage( string url, int index){
		GameInfo game = game_list[index];
		WWW www = new WWW ( url );
		yield return www;
		if( www.error == null ){
			game.Icon = www.texture;
		}
	}


	public void GameListLoad(){
		try{
			if(game_list.Length == 0) {
				string list_text = GetUrlStr("http://moregames.example/game_list.txt");
				if(list_text != null){
					string[] entries = list_text.Split('$');

					// Each entry is "iconUrl,targetUrl" and the piece after the last '$' is
					// dropped, so "a,b$c,d$" splits into three pieces and gives two games.
					game_list = new GameInfo[entries.Length-1];
					for(int i = 0;i < game_list.Length;i++){
						game_list[i] = new GameInfo();
						string[] game_item = entries[i].Split(',');
						game_list[i].Url = game_item[1];
						StartCoroutine(GetWebImage(game_item[0].Trim(),i));
					}
					draw_ok = true;
				}
			}
		}catch(Exception e){
			Debug.Log(e.ToString());
			game_list = new GameInfo[0];
		}
	}

	void Update(){
		if( Input.GetMouseButtonDown(0) ){
			now_pos_y = Input.mousePosition.y;
		}
		if(Input.GetMouseButton(0)){
			// The list follows the drag; once it has scrolled past -(count*150), only drags that
			// move it back down are applied.
			if(slot_icon_start_y > -(game_list.Length*150)){
				slot_icon_start_y -= Input.mousePosition.y-now_pos_y;
			}else{
				if(Input.mousePosition.y < now_pos_y){
					slot_icon_start_y -= Input.mousePosition.y-now_pos_y;
				}
			}
			now_pos_y = Input.mousePosition.y;
		}
		// Stops the list from being pulled below y 70, just under the 60-pixel header.
		if(slot_icon_start_y > 70f){
			slot_icon_start_y = 70f;
		}

		
		// loading turns true on the fifth frame, so from the sixth on GameListLoad runs every
		// frame but only downloads while game_list is empty.
		if(loading == true){
			GameListLoad();
			return;
		}
		loading_cnt++;
		if(loading_cnt >= 5){
			loading = true;
		}
	}

	/// <summary>
	/// Blocking download decoded as UTF-8; any failure is logged and returns null, which
	/// GameListLoad treats as no list.
	/// </summary>
	public static string GetUrlStr(string url) {
		try{
			WebClient wc = new TimeoutWebClient();     
			byte[] htmlBytes = wc.DownloadData(url);        
			return Encoding.UTF8.GetString(htmlBytes);
		}catch(Exception e ){
			Debug.Log (e.ToString());
			return null;
		}
	}

	void OnGUI(){
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, 60f), top_image);
		if(draw_ok == true && game_list.Length > 0){
			float left = 20f;
			for(int i = 0;i < game_list.Length;i++){
				Rect pos = new Rect(left, slot_icon_start_y + 120*i, Screen.width-50, 100f);
				if(game_list[i].Icon != null){
					GUI.DrawTexture(pos,game_list[i].Icon);
				}
				
				
				// Checked only on Repaint in the frame the button is released; the hit area is a
				// 200x200 square at the row's right edge, and break stops at the first match so
				// one tap opens one page.
				if(Input.GetMouseButtonUp(0) && Event.current.type == EventType.Repaint){
					pos = new Rect(Screen.width - (left+200),slot_icon_start_y + 120*i, 200, 200);
					if(pos.Contains(Event.current.mousePosition)){
						Application.OpenURL(game_list[i].Url);
						break;
					}
				}
			}
		}

	}
}

public class GameInfo{
	public Texture2D Icon;
	public string Url;
}
