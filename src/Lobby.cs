/*
 * Runs the lobby screen. Start waits briefly, creates a UserData instance if none exists, copies
 * coin, level and exp-bar values from scene objects, then routes to the daily scene, the fun panel
 * or the big sale panel. Update keeps those values current and swaps between the bonus countdown
 * and the collect button. It also turns horizontal mouse drags into the slot strip offset and runs
 * an exp refresh when lobby_state reads "2".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[ExecuteInEditMode()]
public class Lobby : MonoBehaviour
{
	public GUISkin menuSkin;
	public GameObject userData;
	public GameObject loading;
	public LevelInfo[] slotData;
	public Vector2 buttonSize;
	public Texture lockTexture;
	public Texture leftTexture;
	public Texture rightTexture;
	public Texture start;
	public Vector2 lockSize;
	public Vector2 lockOffset;
	public TextMesh cointext;
	public TextMesh leveltext;
	public TextMesh bonustext1;
	public SpriteRenderer expbar;
	private int menuNumber;
	private float pageOffset;
	private float pageNumber;
	public TextMesh BonusTime1;
	private TextMesh coin;
	public GameObject bonus_collect1;
	public GameObject bonus_coin;
	public GameObject fun_manager;
	public GameObject slot_icon_manager;
	public GameObject bigsale_manager;
	public GameObject fullsale_manager;
	public int icon_width;
	public int icon_height;
	private UserData userDataClone;
	public Texture slot_icon_bg;
	private int slot_icon_start_x;
	private int now_pos_x;
	private string scene_name;
	public TextMesh lobby_state;
	public virtual void Awake()
	{
		this.slot_icon_start_x = 20;
	}
	public virtual IEnumerator Start()
	{
		Screen.SetResolution(Screen.width, Screen.height, true);
		yield return new WaitForSeconds(0.1f);
		if(GameObject.Find("UserData(Clone)") == null)
		{
			Object.Instantiate(this.userData, new Vector3(0, 0, -9), this.transform.rotation);
		}
		this.coin = GameObject.Find("Coins").GetComponent<TextMesh>();
		this.cointext.text = this.coin.text;
		TextMesh level = GameObject.Find("Level").GetComponent<TextMesh>();
		this.leveltext.text = level.text;
		SpriteRenderer exp = GameObject.Find("Exp Bar").GetComponent<SpriteRenderer>();
		var scale = this.expbar.transform.localScale;
		// The lobby bar gets a fifth of the source bar's x scale, so 2.5 becomes 0.5.
		scale.x = exp.transform.localScale.x / 5;
		this.expbar.transform.localScale = scale;
		this.bonus_collect1.SetActive(false);
		this.BonusTime1.text = PlayerPrefs.GetString("BonusTime1");
		this.userDataClone = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
		this.slot_icon_start_x = 20;
		
		 // DallyTime holds a day count (Ticks / TicksPerDay), so any day other than the stored one
		 // opens Dally first. The other panels are considered only when the stored day matches
		 // today.
		 if (PlayerPrefs.GetInt("DallyTime") != (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay) )
			{
				Application.LoadLevel ("Dally");		
			}
		else if(PlayerPrefs.GetInt("FunCheck") == 0 && PlayerPrefs.GetInt("Level") > 1)
		{
			this.slot_icon_manager.SetActive(false);
			this.fun_manager.SetActive(true);
		}		
		else if(PlayerPrefs.GetString("BigSale") == "go")
		{
			this.slot_icon_manager.SetActive(false);
			this.bigsale_manager.SetActive(true);
		}
	}
	public virtual void Update()
	{
		// BonusTime1 holds a tick count as text. Once the current ticks pass it, the collect
		// button replaces the countdown.
		long time = long.Parse(this.BonusTime1.text);
		if(this.coin != null)
		{
			this.cointext.text = this.coin.text;
			this.leveltext.text = PlayerPrefs.GetInt("Level").ToString();
		}		
		if (System.DateTime.Now.Ticks > time)
		{
			this.bonus_collect1.SetActive(true);
			this.bonus_coin.SetActive(false);
		}
		else
		{
			this.bonus_collect1.SetActive(false);
			this.bonus_coin.SetActive(true);
			// With 3,725 seconds left the three lines build "1 h 2 m 5 s ": 62 minutes / 60 = 1,
			// 62 % 60 = 2, and 3725 % 60 = 5.
			this.bonustext1.text = (System.Math.Max(0L , ( time - System.DateTime.Now.Ticks ) / System.TimeSpan.TicksPerSecond / 60 ) / 60 + " h ");
			this.bonustext1.text = this.bonustext1.text + (System.Math.Max(0L , ( time - System.DateTime.Now.Ticks ) / System.TimeSpan.TicksPerSecond / 60 % 60 ) + " m ");
			this.bonustext1.text = this.bonustext1.text + (System.Math.Max(0L , ( time - System.DateTime.Now.Ticks ) / System.TimeSpan.TicksPerSecond % 60) + " s ");
		}
		if (this.userDataClone != null)
		{
			this.userDataClone.GetCoinUpdate();	
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.now_pos_x = (int)Input.mousePosition.x ;
		}
		
		// While the button is held, each frame adds the mouse's x movement since the last frame to
		// the strip offset. With 4 slots the limit is -600. The limit is checked before adding, so
		// once it is passed only rightward drags are applied.
		if (Input.GetMouseButton(0))
        {
			if(this.slot_icon_start_x > -(this.slotData.Length * 150))
			{		
				this.slot_icon_start_x = (int)(this.slot_icon_start_x + (Input.mousePosition.x - this.now_pos_x)) ;		            
			}		
			else
			{
				if(Input.mousePosition.x > this.now_pos_x)
				{						
					this.slot_icon_start_x = (int)(this.slot_icon_start_x + (Input.mousePosition.x - this.now_pos_x)) ;
				}
			}
			this.now_pos_x = (int)Input.mousePosition.x ;
			
        }			
		// The strip never starts right of 20, the same start value Awake and Start set.
		if(this.slot_icon_start_x > 20)
		{
			this.slot_icon_start_x = 20;
		}
		// Setting the text to "0" first makes one "2" trigger a single exp refresh.
		if(lobby_state.text == "2" && userDataClone != null)
		{
			lobby_state.text = "0";
			userDataClone.GetExpUpdate();
		}
	}
	public virtual IEnumerator LoadScene()
	{
		Debug.Log("로딩시작 ");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(this.scene_name);
	}
	public virtual void OnGUI()
	{
	}
}

/// <summary>
/// Has no members; only the element count of slotData is used, to set the drag limit.
/// </summary>
[System.Serializable]
public class LevelInfo
{
}
