/*
 * The game's ads over Unity Ads, made on first use through Instance. The requests initialize Unity
 * Ads with PlayAds' game id when it isn't yet; ShowVideo and ShowVideo2 show the "video" placement
 * when it is ready; showAdd is the menu's rewarded ad and hands on to the menu's PlayAds.AdsReward,
 * which gives the reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager {

	static AdsManager instance;

	public static AdsManager Instance {
		get {
			if (instance == null) {
				instance = new AdsManager ();
			}
			return instance;
		}
	}

	public void RequestInterstitialAds(){
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize ("YOUR_GAME_ID", false);
		}
	}

	public void RequestRewardBasedVideo(){
		RequestInterstitialAds ();
	}

	public void ShowVideo(){
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
		}
	}

	public void ShowVideo2(){
		ShowVideo ();
	}

	public void DestroyBanner(){
		Advertisement.Banner.Hide (true);
	}

	public void showAdd(){
		Object.FindObjectOfType<PlayAds> ().AdsReward ();
	}
}
