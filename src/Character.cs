/*
 * Drives character creation. SwitchCHar toggles between the male and female models and records the
 * choice in Gender. OkDone builds a new Game with that gender's default look and item ids, zero
 * currencies and Reset 1, saves it, passes it to UserAccountManager and loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character : MonoBehaviour {

	int Gender=1;	
	public GameObject MaleChar,FemalChar;

	
	void Start () 
	{
		// The male model is shown first to match the initial Gender of 1.
		MaleChar.gameObject.SetActive (true);
		FemalChar.gameObject .SetActive (false);
	}

	public void SwitchCHar()
	{
		Debug.Log ("Gender"+Gender);
		if (Gender == 1) {
			MaleChar.gameObject.SetActive (false);
			FemalChar.gameObject .SetActive (true);
			Gender = 2;
		} else {
			MaleChar.gameObject.SetActive (true);
			FemalChar.gameObject .SetActive (false);
			Gender = 1;
		}
	}
	public void OkDone()
	{
		Game Starter = new Game ();
		if (Gender == 1) {
			Starter.Gender=1;
			Starter.AccesId=2;
			Starter.EarId=0;
			Starter.EyeId=2;
			Starter.HeadId=2;
			Starter.CharacterId=15;
			Starter.GunId=1;
			Starter.BazookaId=5;
			Starter.CupId=0;
		}else{
			Starter.Gender=2;
			Starter.AccesId=0;
			Starter.EarId=0;
			Starter.EyeId=5;
			Starter.HeadId=6;
			Starter.CharacterId=4;
			Starter.GunId=1;
			Starter.BazookaId=5;
			Starter.CupId=0;
		}
		Starter.Epoch = 0;
		Starter.Ads = true;
		Starter.MissionDone = 1;
		Starter.LoneMissionDone = 1;
		Starter.Medal = 0;
		Starter.Coin = 0;
		Starter.Gem = 0;
		// Reset 1 makes BlackI open MainMenu on the next launch instead of character creation.
		Starter.Reset = 1;
		// These writes need ItemClassId to have at least six entries and ItemShopStatus at least
		// fourteen.
		Starter.ItemClassId[1] = 1;
		Starter.ItemClassId[2] = 1;
		Starter.ItemClassId[3] = 1;
		Starter.ItemClassId[4] = 1;
		Starter.ItemClassId[5] = 1;
		Starter.ItemShopStatus[1] = 1;
		Starter.ItemShopStatus[4] = 1;
		Starter.ItemShopStatus[7] = 1;
		Starter.ItemShopStatus[10] = 1;
		Starter.ItemShopStatus[13] = 1;
		SaveLoad.Save(Starter);
		UserAccountManager.AssignValue(Starter);
		SceneManager.LoadScene("MainMenu");

		
		
	}
}
