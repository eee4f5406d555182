/*
 * Drives one shop entry, showing either a price button or an equip button based on the saved
 * status for ItemID. Buying spends medals, marks the item owned, saves and refreshes the medal
 * display. Equipping maps ItemClassID to part or weapon ids, saves, and pushes the new ids into
 * the player's PlayerData to redraw the character. Both paths take a fresh Game from
 * UserAccountManager, change it, save it with SaveLoad and then reassign it to UserAccountManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ItemShop : MonoBehaviour {

	public int ItemID;
	public int ItemClassID;
	public int ItemType;
	private int StatusItem;
	public int PriceItem;
	public int PayType = 1;

	private GameObject Player;
	private GameObject CharMan;
	private PlayerData DataPlayer;

	public GameObject Equipp;
	public GameObject BoxPrice;

	public AudioClip SoundsButton1;
	public AudioClip SoundsButton2;
	private AudioSource Audio;

	// Use this for initialization
	void Awake () {
		// Both buttons start hidden, so nothing shows until Start reads the saved status.
		Audio = transform.GetComponent<AudioSource> ();
		CharMan = GameObject.FindGameObjectWithTag ("CharManager");
		BoxPrice.SetActive (false);
		Equipp.SetActive (false);
	}

	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		DataPlayer = Player.GetComponent<PlayerData> ();

		// Status 0 shows the price button and 1 the equip button; any other value leaves both
		// hidden.
		StatusItem = UserAccountManager.ItemShopStatus[ItemID];
		if(StatusItem==0){
			BoxPrice.SetActive (true);
			Equipp.SetActive (false);
		}
		if(StatusItem==1){
			BoxPrice.SetActive (false);
			Equipp.SetActive (true);
		}

		Button btnx;
		btnx = Equipp.GetComponent<Button> ();
		btnx.onClick.AddListener (()=> {
			EquipedWeapon();
			});

		// The buy listener is added only for PayType 1; for other pay types the price button has
		// no listener from here.
		if (PayType == 1) {
			Button btny;
			btny = BoxPrice.GetComponent<Button> ();
			btny.onClick.AddListener (()=> {
				UnlockWeapon();
			});
		}
	}

	public void EquipedWeapon(){

		Audio.PlayOneShot(SoundsButton1);
		Game gamex = UserAccountManager.GetDataFresh ();

		if (ItemType == 1) { //Rifle
			// Each table maps ItemClassID to an id, with slot 0 unused; for example ItemClassID 3
			// gives GunId 4. An ItemClassID past the table's end throws.
			int[] CostumClassRifle = { 0, 1, 2,4,3,8};
			gamex.GunId=CostumClassRifle[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}
		if (ItemType == 2) { //Bazooka
			int[] CostumClassBaz = { 0, 5, 7,6};
			gamex.BazookaId=CostumClassBaz[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}
		// The character and props tables differ by UserAccountManager.Gender, and for gender
		// values other than 1 and 2 neither branch runs.
		if (ItemType == 3 && UserAccountManager.Gender==1) { //Character
			int[] CostumClassMask = { 0, 15, 14,5,12};
			gamex.CharacterId=CostumClassMask[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}

		if (ItemType == 3 && UserAccountManager.Gender==2) { //Character
			int[] CostumClassMask = { 0, 4, 13,11,12};
			gamex.CharacterId=CostumClassMask[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}

		if (ItemType == 4) { //Cup
			int[] CostumClassCup = { 0,0, 16,6,17,2,4,7,13,20,15,14};
			gamex.CupId=CostumClassCup[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}
		if (ItemType == 5 && UserAccountManager.Gender==1) { //Props
			int[] CostumClassHead = { 0, 2,3,19};
			int[] CostumClassEye = { 0, 2,3,7};
			int[] CostumClassAcc = { 0, 2,1,4};
			gamex.AccesId=CostumClassAcc[ItemClassID];
			gamex.EyeId=CostumClassEye[ItemClassID];
			gamex.HeadId=CostumClassHead[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}
		if (ItemType == 5 && UserAccountManager.Gender==2) { //Props
			int[] CostumClassHead = { 0, 6,13,11};
			int[] CostumClassEye = { 0, 5,8,8};
			// For Gender 2 the accessory is always cleared to 0.
			gamex.AccesId=0;
			gamex.EyeId=CostumClassEye[ItemClassID];
			gamex.HeadId=CostumClassHead[ItemClassID];
			gamex.ItemClassId[ItemType]=ItemClassID;
		}

		Debug.Log(">>>>>>>>>>>>>>>Equipped"+gamex.BazookaId);

		// The data is saved before being reassigned, and PlayerData is filled from
		// UserAccountManager afterwards, so LoadChar sees the new ids.
		SaveLoad.Save (gamex);
		UserAccountManager.AssignValue (gamex);

		DataPlayer.AccesId = UserAccountManager.AccesId;
		DataPlayer.EarId = UserAccountManager.EarId;
		DataPlayer.EyeId = UserAccountManager.EyeId;
		DataPlayer.HeadId = UserAccountManager.HeadId;
		DataPlayer.CharacterId = UserAccountManager.CharacterId;
		DataPlayer.GunId = UserAccountManager.GunId;
		DataPlayer.BazookaId = UserAccountManager.BazookaId;
		DataPlayer.CupId = UserAccountManager.CupId;
		DataPlayer.LoadChar ();

	}


	public void UnlockWeapon(){

		// With too few medals nothing happens, not even a sound. For example, 50 medals and a
		// price of 30 leave 20 and mark the item as owned.
		if (UserAccountManager.Medal >= PriceItem) {
			Audio.PlayOneShot(SoundsButton2);

			BoxPrice.SetActive (false);
			Equipp.SetActive (true);

			Game gamex = UserAccountManager.GetDataFresh ();
			gamex.Medal = UserAccountManager.Medal - PriceItem;
			gamex.ItemShopStatus [ItemID] = 1;
			Debug.Log(">>>>>>>>>>>>>>>Medald");

			SaveLoad.Save (gamex);
			UserAccountManager.AssignValue (gamex);

			CharacterManager tempChr = CharMan.GetComponent<CharacterManager> ();
			tempChr.UpdateMedal ();
		}

	}


}
