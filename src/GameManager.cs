/*
 * Sets up a mission scene's player from the shared UserAccountManager state. When Reset is 0,
 * Awake loads the Splash scene instead. When Reset is 1, it copies the saved ids into the
 * PlayerData and IconFace components, builds both, and computes the starting HP. Game is a
 * serializable record holding the same kinds of account fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class Game
{
	public bool Ads=true;
	
	public string CharName;
	public int Reset;
	public int Gender;
	public int Medal;
	
	public int Coin;
	public int Gem;
	
	public int MissionDone;
	public int LoneMissionDone;
	
	public int[] ItemClassId=new int[6];
	public int[] ItemShopStatus=new int[40];
	
	public int AccesId;
	public int EarId;
	public int EyeId;
	public int HeadId;
	public int CharacterId;
	public int GunId;
	public int BazookaId;
	public int CupId;
	
	public int Epoch;
	
	
}



public class GameManager : MonoBehaviour
{
    public GameObject MyCharacter;
    public GameObject MyFace;

    private PlayerData DataPlayer;
    private IconFace PlayerFace;
	private HitBomb BombHit;

	void Awake ()
    {
		DataPlayer=MyCharacter.GetComponent<PlayerData>();
		BombHit=MyCharacter.GetComponent<HitBomb>();
		
		PlayerFace=MyFace.GetComponent<IconFace>();
		
		if(UserAccountManager.Reset==0){
			SceneManager.LoadScene("Splash");
		}else if(UserAccountManager.Reset==1){
			
			PlayerFace.AccesId=UserAccountManager.AccesId;
			PlayerFace.EarId=UserAccountManager.EarId;
			PlayerFace.EyeId=UserAccountManager.EyeId;
			PlayerFace.HeadId=UserAccountManager.HeadId;
			PlayerFace.GenderId=UserAccountManager.Gender;
			PlayerFace.CupId=UserAccountManager.CupId;
			
			DataPlayer.AccesId=UserAccountManager.AccesId;
			DataPlayer.EarId=UserAccountManager.EarId;
			DataPlayer.EyeId=UserAccountManager.EyeId;
			DataPlayer.HeadId=UserAccountManager.HeadId;
			DataPlayer.CharacterId=UserAccountManager.CharacterId;
			DataPlayer.GunId=UserAccountManager.GunId;
			DataPlayer.BazookaId=UserAccountManager.BazookaId;
			DataPlayer.CupId=UserAccountManager.CupId;
			DataPlayer.LoadChar();
			PlayerFace.LoadFace();
			
			// HP is set in Awake so it is ready when HitBomb.Start copies PlayerHp into HpLife.
			// Example: BaseHp 100 with style bonuses of 10, 20 and 30 gives 160.
			BombHit.PlayerHp=UserAccountManager.BaseHp+UserAccountManager.StyleHP1[UserAccountManager.ItemClassId[3]]+UserAccountManager.StyleHP2[UserAccountManager.ItemClassId[4]]+UserAccountManager.StyleHP3[UserAccountManager.ItemClassId[5]];
			
			// The face icon starts from the same HP total before loadData draws it.
			PlayerFace.CurrentHp=BombHit.PlayerHp;
			PlayerFace.loadData();
			
		}
		
    }

    void Start ()
    {
		// Shows a video ad once the scene starts, after all Awake setup has run.
		AdsManager.Instance.ShowVideo();
    }
     
}
