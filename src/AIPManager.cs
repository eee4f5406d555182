/*
 * The game's medal store over Unity IAP, made on first use through Instance: it initializes Unity
 * IAP with three consumable products of 20, 120 and 300 medals. A processed purchase adds that
 * product's medals to the save, saves it and refreshes the menu's medal count.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class AIPManager : IStoreListener {

	static AIPManager instance;

	public static string[] ProductMedal = { "medal20", "medal120", "medal300" };
	public static int[] MedalCount = { 20, 120, 300 };

	IStoreController controller;

	public static AIPManager Instance {
		get {
			if (instance == null) {
				instance = new AIPManager ();
			}
			return instance;
		}
	}

	AIPManager(){
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		foreach (string id in ProductMedal) {
			builder.AddProduct (id, ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public void BuyMedal20(){
		BuyProductID (ProductMedal[0]);
	}

	public void BuyMedal120(){
		BuyProductID (ProductMedal[1]);
	}

	public void BuyMedal300(){
		BuyProductID (ProductMedal[2]);
	}

	void BuyProductID(string productId){
		if (controller == null) {
			Debug.Log ("BuyProductID FAIL. Not initialized.");
			return;
		}
		controller.InitiatePurchase (productId);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		this.controller = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log ("OnInitializeFailed InitializationFailureReason:" + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		int index = Array.IndexOf (ProductMedal, args.purchasedProduct.definition.id);
		Game dt = UserAccountManager.GetDataFresh ();
		dt.Medal = UserAccountManager.Medal + MedalCount[index];
		SaveLoad.Save (dt);
		UserAccountManager.AssignValue (dt);
		GameObject Character = GameObject.FindGameObjectWithTag ("CharManager");
		if (Character != null) {
			Character.GetComponent<CharacterManager> ().UpdateMedal ();
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		Debug.Log ("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
	}
}
