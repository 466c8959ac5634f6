/*
 * Acts as a clickable gamble panel. Each frame it shows the doubled and quadrupled value of the
 * stake text. On mouse release it plays a click, hides the gemblemanager object, adds the stake to
 * the stored Coins total and asks UserData to refresh.
 */
using UnityEngine;

[System.Serializable]
public class Gemble : MonoBehaviour
{
	public TextMesh Gemble_win2;
	public TextMesh Gemble_win4;
	public TextMesh Gemble_value;
	public GameObject SlotIcon;
	public AudioClip Button_click;
	public AudioSource Audio;
	private int InitCoins;
	public virtual void Start()
	{
		InitCoins = int.Parse(this.Gemble_value.text);
	}
	public virtual void Update()
	{
		// A stake text of 50 shows $100 here and $200 below, parsed again every frame.
		this.Gemble_win2.text = "$" + (int.Parse(this.Gemble_value.text) * 2).ToString();
		this.Gemble_win4.text = "$" + (int.Parse(this.Gemble_value.text) * 4).ToString();
	}
	public virtual void OnMouseUp()
	{
		Debug.Log("result ok");
		Audio.PlayOneShot(Button_click);
		GameObject gemble = GameObject.Find("gemblemanager");
		gemble.SetActive(false);
		
		float coins = PlayerPrefs.GetFloat("Coins");
		PlayerPrefs.SetFloat("Coins", coins + int.Parse(this.Gemble_value.text));

		UserData userData = GameObject.Find("UserData(Clone)").GetComponent<UserData>();
		
		if(userData != null)
		{
			userData.GetCoinUpdate();
		}
		if(SlotIcon != null)
		{
			if(!SlotIcon.activeSelf)
			{
				SlotIcon.SetActive(true);
			}
		}
	}
}
