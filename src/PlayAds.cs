/*
 * Shows a rewarded video ad and, when it is watched to the end, grants two medals, saves the game
 * data, refreshes the character's medal display and hides the ad button. Start hides the reward
 * panel and initializes the ad service. AdsReward shows an ad only if one is ready, and
 * HandleResults calls GetReward only for the Finished result.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class PlayAds : MonoBehaviour {
	public GameObject Reward;
	public GameObject AdsBtn;

	void Awake()
	{
		Debug.Log ("Unity ads ini state : "+Advertisement.isInitialized);
	}

	// Use this for initialization
	void Start () {
        Reward.SetActive(false);
        Advertisement.Initialize ("YOUR_GAME_ID", false);
	}

	//Advertisement play
	public void AdsReward(){
		Debug.Log ("Watch Ads");
		// If no ad is ready the tap does nothing, and no callback runs.
		if (Advertisement.IsReady ()) {
			var options = new ShowOptions { resultCallback = HandleResults }; 
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	private void HandleResults(ShowResult result){
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Reward Player");
            GetReward();
            AdsBtn.gameObject.SetActive(false);

            break;
		case ShowResult.Skipped :
			Debug.Log ("skip Player");
			break;
		case ShowResult.Failed :
			Debug.Log ("Failed adds Player");
			break;
		}

	}

	public void GetReward(){
        Game dt = UserAccountManager.GetDataFresh ();
		dt.Medal = UserAccountManager.Medal + 2;
        System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        int cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        // Epoch is stored as the current Unix time in seconds plus 900, fifteen minutes ahead; for
        // example, a current value of 1,000,000 saves 1,000,900.
        dt.Epoch = cur_time + 900;
        SaveLoad.Save (dt);
		// The data is saved first and then pushed into UserAccountManager, so the medal display
		// updated next reads the new total.
		UserAccountManager.AssignValue (dt);
        GameObject Character = GameObject.FindGameObjectWithTag("CharManager");
        CharacterManager control = Character.GetComponent<CharacterManager>();
        control.UpdateMedal();
        Reward.SetActive (true);
	}

}
