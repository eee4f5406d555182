/*
 * Drives a menu scene: it opens and closes the campaign, store, lone, medal and exit panels with
 * button sounds, shows the player's saved look and medal count, and fills two paged mission lists
 * with prefab instances. Awake hides the panels and caches components. Start then either sends the
 * player to the Splash scene when UserAccountManager.Reset is 0, or, when it is 1, copies the
 * stored loadout into PlayerData and opens page 1 of both lists. Each page change goes through
 * NextPage or LoneNextPage, which move the page counter and set the arrow buttons before
 * rebuilding the list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;

public class CharacterManager : MonoBehaviour {
	
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject AdsButton;

	public AudioClip SoundsButton1;
	public AudioClip SoundsButtonx;
	private AudioSource Audio;


	public GameObject ExitPanel;
	public GameObject StoreWeapon;
	public GameObject StoreSWeapon;
	public GameObject StoreStyle1;
	public GameObject StoreStyle2;
	public GameObject StoreStyle3;
	
	public GameObject CampaignMenu;
	public GameObject StoreMenu;
	public GameObject LoneMenu;
	public GameObject MedalMenu;
	
	public GameObject MissionPrefab;
	public GameObject MissionBox;
	public GameObject MyCharacter;
	public GameObject NextButton;
	public GameObject PrevButton;
	
	/// <summary>
	/// Limits for the campaign list: 3 pages of 8 missions cover stages 1 to 24.
	/// </summary>
	private int maxPage=3;
	private int maxStage=24;
	
	public Text MedalTxt;
	private PlayerData DataPlayer;
	/// <summary>
	/// Starts at 0, and the NextPage(1) call in Start moves it to page 1.
	/// </summary>
	private int CurrentPage;
		
	void Awake(){
		Arrow1.SetActive(false);
		Arrow2.SetActive(false);
		// The arrows are shown only when UserAccountManager.MissionDone equals exactly 1.
		if(UserAccountManager.MissionDone==1){
			Arrow1.SetActive(true);
			Arrow2.SetActive(true);
		}
		
		AdsButton.SetActive(false);
		
		Audio=transform.GetComponent<AudioSource>();
		
		PrevButton.SetActive(false);
		LonePrevButton.SetActive(false);
		
		DataPlayer=MyCharacter.GetComponent<PlayerData>();
		
		LoneMenu.SetActive(false);
		CampaignMenu.SetActive(false);
		StoreMenu.SetActive(false);
		
		// The weapon tab is the store's default, and the other four store panels start hidden.
		StoreWeapon.SetActive(true);
		StoreSWeapon.SetActive(false);
		StoreStyle1.SetActive(false);
		StoreStyle2.SetActive(false);
		StoreStyle3.SetActive(false);
		
		MedalMenu.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		
		// Current time in whole seconds since the Unix epoch in UTC; the ads button appears only
		// when the stored Epoch value is earlier than this.
		DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		int cur_time = (int)(DateTime.UtcNow - epochStart).TotalSeconds;	
		if(UserAccountManager.Epoch<cur_time){
			AdsButton.SetActive(true);
		}
		
		
		
		
		AdsManager.Instance.RequestInterstitialAds();
		
		// Reset 0 sends the player to the Splash scene. Any value other than 0 or 1 leaves the
		// menu with no character loaded and no mission pages built.
		if(UserAccountManager.Reset==0){
			SceneManager.LoadScene("Splash");
		}else if(UserAccountManager.Reset==1){
			
			DataPlayer.AccesId=UserAccountManager.AccesId;
			DataPlayer.EarId=UserAccountManager.EarId;
			DataPlayer.EyeId=UserAccountManager.EyeId;
			DataPlayer.HeadId=UserAccountManager.HeadId;
			DataPlayer.CharacterId=UserAccountManager.CharacterId;
			DataPlayer.GunId=UserAccountManager.GunId;
			DataPlayer.BazookaId=UserAccountManager.BazookaId;
			DataPlayer.CupId=UserAccountManager.CupId;
			// LoadChar is called after all eight ids are set, so it builds from the full loadout.
			DataPlayer.LoadChar();
			
			
			// Both page counters start at 0, so these calls land on page 1 of each list.
			NextPage(1);
			LoneNextPage(1);
			MedalTxt.text=UserAccountManager.Medal.ToString();
			
		}
			
	}
	
	
	public void LoadMission(int page){
		// Each entry is detached before Destroy because Destroy only finishes later in the frame.
		// Without SetParent(null), childCount would never reach 0 and this loop would not end.
		while (MissionBox.transform.childCount > 0) {
		    Transform child = MissionBox.transform.GetChild(0);
		    child.transform.SetParent(null);
		    Destroy(child.gameObject);
		}
		
		// Mission ids for the page: page 1 gives 1..8, page 2 gives 9..16 and page 3 gives 17..24.
		int xS=1;
		int xM=page*8;
		if(page==2){
			xS=9;
		}
		if(page==3){
			xS=17;
		}
		
		// Clips the last id to maxStage when the page runs past it by 1 to 7. With maxStage at 24
		// and 8 missions per page, no campaign page is clipped.
		int ss=xM-this.maxStage;
		if(ss<8 && ss>0){
			if(this.maxStage<xM){
				xM=this.maxStage;
			}
			
		}
		
		for(int i=xS;i<=xM;i++){
		
			GameObject toInstantiate = Instantiate(MissionPrefab, new Vector3(0,0,0), transform.rotation);
			toInstantiate.transform.SetParent(MissionBox.transform, false);
			MissionManager S=toInstantiate.GetComponent<MissionManager>();
			S.MissionId=i;
			
			// Status comes from progress. With MissionDone at 5, missions 1–4 get 2, mission 5
			// gets 0 and missions 6–8 get 1.
			if(UserAccountManager.MissionDone>i){
				S.StatusId=2;
			}
			if(UserAccountManager.MissionDone==i){
				S.StatusId=0;
			}
			if(UserAccountManager.MissionDone<i){
				S.StatusId=1;
			}
			// LoadMision is called only after MissionId and StatusId are set, so each entry is
			// built from its final values.
			S.LoadMision();
		
		}
		
		
		
		
	}
	
	/// <summary>
	/// task 1 goes forward and task 0 goes back; any other value reloads the current page. The page
	/// number has no bounds check here, so at the ends it relies on the arrow buttons being hidden.
	/// </summary>
	public void NextPage(int task){
		Audio.PlayOneShot(SoundsButtonx);
		if(task==1){
			CurrentPage=CurrentPage+1;
		}
		if(task==0){
			CurrentPage=CurrentPage-1;
		}
		// Arrow states: page 1 shows only Next, the last page shows only Prev, middle pages show
		// both, and a single-page list shows neither.
		if(CurrentPage==1 && maxPage!=1){
			NextButton.SetActive(true);
			PrevButton.SetActive(false);
		}
		
		if(CurrentPage==maxPage && maxPage==1 ){
			NextButton.SetActive(false);
			PrevButton.SetActive(false);
		}
		if(CurrentPage==maxPage && maxPage!=1 ){
			NextButton.SetActive(false);
			PrevButton.SetActive(true);
		}
		
		if(CurrentPage<maxPage && CurrentPage>1 ){
			NextButton.SetActive(true);
			PrevButton.SetActive(true);
		}
		LoadMission(CurrentPage);
	
	}
	


	public void ShowCampaigne(){
		CampaignMenu.SetActive(true);
		Audio.PlayOneShot(SoundsButton1);
	}
	public void HideCampaigne(){
		CampaignMenu.SetActive(false);
		Audio.PlayOneShot(SoundsButtonx);
	}
	public void ShowStore(){
		Audio.PlayOneShot(SoundsButton1);
		StoreMenu.SetActive(true);
	}
	public void HideStore(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreMenu.SetActive(false);
	}
	public void HideLone(){
		LoneMenu.SetActive(false);
	}
	public void ShowLone(){
		LoneMenu.SetActive(true);
	}
	/// <summary>
	/// Opening medals also closes the lone, store and campaign menus so they don't stay open
	/// underneath.
	/// </summary>
	public void ShowMedal(){
		MedalMenu.SetActive(true);
		LoneMenu.SetActive(false);
		StoreMenu.SetActive(false);
		CampaignMenu.SetActive(false);
	}
	public void HideMedal(){
		MedalMenu.SetActive(false);
	}
	
	
	

	/// <summary>
	/// Each store tab method plays the tab sound and leaves only its own panel of the five active.
	/// </summary>
	public void ShowStoreWeapon(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreWeapon.SetActive(true);
		StoreSWeapon.SetActive(false);
		StoreStyle1.SetActive(false);
		StoreStyle2.SetActive(false);
		StoreStyle3.SetActive(false);
	}
	public void ShowStoreSWeapon(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreSWeapon.SetActive(true);
		StoreWeapon.SetActive(false);
		StoreStyle1.SetActive(false);
		StoreStyle2.SetActive(false);
		StoreStyle3.SetActive(false);
	}
	public void ShowStoreStyle1(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreSWeapon.SetActive(false);
		StoreWeapon.SetActive(false);
		StoreStyle1.SetActive(true);
		StoreStyle2.SetActive(false);
		StoreStyle3.SetActive(false);
	}
	public void ShowStoreStyle2(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreSWeapon.SetActive(false);
		StoreWeapon.SetActive(false);
		StoreStyle1.SetActive(false);
		StoreStyle2.SetActive(true);
		StoreStyle3.SetActive(false);
	}
	public void ShowStoreStyle3(){
		Audio.PlayOneShot(SoundsButtonx);
		StoreSWeapon.SetActive(false);
		StoreWeapon.SetActive(false);
		StoreStyle1.SetActive(false);
		StoreStyle2.SetActive(false);
		StoreStyle3.SetActive(true);
	}

	
	public GameObject LoneMissionBox;
	public GameObject LoneNextButton;
	public GameObject LonePrevButton;
	/// <summary>
	/// Lone-list counterparts of CurrentPage, maxPage and maxStage: a single page holding stages 1
	/// to 7.
	/// </summary>
	private int CurlPage;
	private int lmaxPage=1;
	private int lmaxStage=7;
	
	public void LoneLoadMission(int page){
		while (LoneMissionBox.transform.childCount > 0) {
		    Transform child = LoneMissionBox.transform.GetChild(0);
		    child.transform.SetParent(null);
		    Destroy(child.gameObject);
		}
		
		int xS=1;
		int xM=page*8;
		if(page==2){
			xS=9;
		}
		if(page==3){
			xS=17;
		}
		
		// Example: page 1 gives xM 8 and ss 1, so xM is clipped to lmaxStage 7 and ids 1..7 are
		// built.
		int ss=xM-this.lmaxStage;
		if(ss<8 && ss>0){
			if(this.lmaxStage<xM){
				xM=this.lmaxStage;
			}
			
		}
		
		for(int i=xS;i<=xM;i++){
			
			GameObject toInstantiate = Instantiate(MissionPrefab, new Vector3(0,0,0), transform.rotation);
			toInstantiate.transform.SetParent(LoneMissionBox.transform, false);
			MissionManager S=toInstantiate.GetComponent<MissionManager>();
			// Lone entries set typeMode to 2, while campaign entries keep the prefab's value.
			S.typeMode=2;
			S.MissionId=i;
			Debug.Log(">>>"+UserAccountManager.LoneMissionDone);
			// Uses the same status rule as the campaign list, but driven by LoneMissionDone.
			if(UserAccountManager.LoneMissionDone>i){
				S.StatusId=2;
			}
			
			
			
			
			if(UserAccountManager.LoneMissionDone==i){
				S.StatusId=0;
			}
			if(UserAccountManager.LoneMissionDone<i){
				S.StatusId=1;
			}
			S.LoadMision();
			
			
		}
	
	}
	
	/// <summary>
	/// Unlike NextPage, this plays no sound. With lmaxPage at 1, page 1 hides both lone arrow
	/// buttons.
	/// </summary>
	public void LoneNextPage(int task){
		if(task==1){
			CurlPage=CurlPage+1;
		}
		if(task==0){
			CurlPage=CurlPage-1;
		}
		Debug.Log(CurlPage+"---"+lmaxPage+"---"+lmaxPage);
		if(CurlPage==1 && lmaxPage!=1){
			LoneNextButton.SetActive(true);
			LonePrevButton.SetActive(false);
		}
		
		if(CurlPage==lmaxPage && lmaxPage==1 ){
			LoneNextButton.SetActive(false);
			LonePrevButton.SetActive(false);
		}
		if(CurlPage==lmaxPage && lmaxPage!=1 ){
			LoneNextButton.SetActive(false);
			LonePrevButton.SetActive(true);
		}
		
		if(CurlPage<lmaxPage && CurlPage>1 ){
			LoneNextButton.SetActive(true);
			LonePrevButton.SetActive(true);
		}
		LoneLoadMission(CurlPage);
		
	}
	
	/// <summary>
	/// Start sets the label only once, so a later change to the medal count needs this call to show
	/// up.
	/// </summary>
	public void UpdateMedal(){
		MedalTxt.text=UserAccountManager.Medal.ToString();
	}
	
	public void ClosedApps(){
		Application.Quit();
	}
	public void ShowClosedApps(){
		Audio.PlayOneShot(SoundsButtonx);
		ExitPanel.SetActive(true);
	}
	public void HideClosedApps(){
		Audio.PlayOneShot(SoundsButtonx);
		ExitPanel.SetActive(false);
	}

	/// <summary>
	/// Opens an external store page through the platform's URL handler.
	/// </summary>
	public void gotoBoxingKing(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp");
	}
	
	public void ShowRewardVideo(){
		AdsManager.Instance.showAdd();
	}
	
	public void RequestRewardVideo(){
		AdsManager.Instance.RequestRewardBasedVideo();
	}
	
	public void HideAds(){
		AdsButton.SetActive(false);
	}
}
