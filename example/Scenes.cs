/*
 * The scenes, built in code as their scene files would be: the objects, their components, tags,
 * the Inspector's values and the buttons' wiring. Every mission scene (Stage_N, Lone_N) comes from
 * one builder that reads the mode and the number from the scene's name.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static partial class Scenes
{
	public static void Build(string name)
	{
		GameObject root = Hidden(Obj(name, null));
		if (name == "Splash") {
			GameObject black = Obj("BlackImpact", root);
			black.AddComponent<SpriteRenderer>();
			Obj("Splash", root).AddComponent<BlackI>().BlackImpact = black;
		} else if (name == "Loader") {
			Obj("Loader", root).AddComponent<Loader>();
		} else if (name == "CharacterNew") {
			Character character = Obj("Character", root).AddComponent<Character>();
			character.MaleChar = Obj("Male", root);
			character.FemalChar = Obj("Female", root);
			Btn(root, "Switch", character.SwitchCHar);
			Btn(root, "Ok", character.OkDone);
		} else if (name == "MainMenu") {
			MainMenu(root);
		} else {
			Mission(root, name);
		}
		root.SetActive(true);
	}

	static void MainMenu(GameObject root)
	{
		GameObject manager = Obj("CharManager", root, "CharManager");
		manager.AddComponent<AudioSource>();
		CharacterManager menu = manager.AddComponent<CharacterManager>();

		GameObject player = Obj("Character", root, "Player");
		Fill(player.AddComponent<PlayerData>());
		menu.MyCharacter = player;

		menu.MedalTxt = Txt(root, "Medals");
		menu.AdsButton = Btn(root, "Ads", menu.ShowRewardVideo).gameObject;
		Btn(root, "Campaign", menu.ShowCampaigne);
		Btn(root, "Lone", menu.ShowLone);
		Btn(root, "Store", menu.ShowStore);
		Btn(root, "MedalStore", menu.ShowMedal);
		Btn(root, "Exit", menu.ShowClosedApps);
		Btn(root, "OtherApp", menu.gotoBoxingKing);

		PlayAds ads = Obj("PlayAds", root).AddComponent<PlayAds>();
		ads.AdsBtn = menu.AdsButton;
		ads.Reward = Obj("Reward", root);
		Txt(ads.Reward, "RewardText", "+2 Medals");
		Btn(ads.Reward, "RewardOk", () => ads.Reward.SetActive(false));

		menu.ExitPanel = Hidden(Obj("ExitPanel", root));
		Btn(menu.ExitPanel, "Yes", menu.ClosedApps);
		Btn(menu.ExitPanel, "No", menu.HideClosedApps);

		menu.CampaignMenu = Obj("CampaignMenu", root);
		menu.MissionBox = Obj("MissionBox", menu.CampaignMenu);
		menu.NextButton = Btn(menu.CampaignMenu, "Next", () => menu.NextPage(1)).gameObject;
		menu.PrevButton = Btn(menu.CampaignMenu, "Prev", () => menu.NextPage(0)).gameObject;
		Btn(menu.CampaignMenu, "CloseCampaign", menu.HideCampaigne);

		menu.LoneMenu = Obj("LoneMenu", root);
		menu.LoneMissionBox = Obj("LoneMissionBox", menu.LoneMenu);
		menu.LoneNextButton = Btn(menu.LoneMenu, "LoneNext", () => menu.LoneNextPage(1)).gameObject;
		menu.LonePrevButton = Btn(menu.LoneMenu, "LonePrev", () => menu.LoneNextPage(0)).gameObject;
		Btn(menu.LoneMenu, "CloseLone", menu.HideLone);

		GameObject entry = Prefab("Mission");
		entry.AddComponent<AudioSource>();
		entry.AddComponent<Button>();
		MissionManager mission = entry.AddComponent<MissionManager>();
		for (int i = 1; i < mission.Number.Length; i++) {
			Txt(mission.Number[i] = Prefab("Number"), "Number", i.ToString());
		}
		string[] status = { "Play", "Locked", "Cleared" };
		for (int i = 0; i < status.Length; i++) {
			Txt(mission.MStatusText[i] = Prefab("Status"), "Status", status[i]);
		}
		menu.MissionPrefab = Fill(mission).gameObject;

		menu.StoreMenu = Obj("StoreMenu", root);
		menu.StoreWeapon = Obj("Rifles", menu.StoreMenu);
		menu.StoreSWeapon = Obj("Bazookas", menu.StoreMenu);
		menu.StoreStyle1 = Obj("Characters", menu.StoreMenu);
		menu.StoreStyle2 = Obj("Cups", menu.StoreMenu);
		menu.StoreStyle3 = Obj("Props", menu.StoreMenu);
		Btn(menu.StoreMenu, "RifleTab", menu.ShowStoreWeapon);
		Btn(menu.StoreMenu, "BazookaTab", menu.ShowStoreSWeapon);
		Btn(menu.StoreMenu, "CharacterTab", menu.ShowStoreStyle1);
		Btn(menu.StoreMenu, "CupTab", menu.ShowStoreStyle2);
		Btn(menu.StoreMenu, "PropTab", menu.ShowStoreStyle3);
		Btn(menu.StoreMenu, "CloseStore", menu.HideStore);

		GenderItem gender = manager.AddComponent<GenderItem>();
		gender.Male1 = Obj("MaleCharacters", menu.StoreStyle1);
		gender.FMale1 = Obj("FemaleCharacters", menu.StoreStyle1);
		gender.Male2 = Obj("MaleProps", menu.StoreStyle3);
		gender.FMale2 = Obj("FemaleProps", menu.StoreStyle3);
		Items(menu.StoreWeapon, 1, 0, 30, 60);
		Items(menu.StoreSWeapon, 2, 0, 50, 90);
		Items(gender.Male1, 3, 0, 40, 80);
		Items(gender.FMale1, 3, 0, 40, 80);
		Items(menu.StoreStyle2, 4, 0, 10, 20);
		Items(gender.Male2, 5, 0, 30, 60);
		Items(gender.FMale2, 5, 0, 30, 60);
		Fill(gender);

		menu.MedalMenu = Obj("MedalMenu", root);
		GemsButton gems = menu.MedalMenu.AddComponent<GemsButton>();
		Btn(menu.MedalMenu, "Buy20", gems.Buy20);
		Btn(menu.MedalMenu, "Buy120", gems.Buy120);
		Btn(menu.MedalMenu, "Buy300", gems.Buy300);
		Btn(menu.MedalMenu, "CloseMedals", menu.HideMedal);
		menu.MedalMenu.AddComponent<MedalStore>().Pricez = Txt(menu.MedalMenu, "Prices", "20 / 120 / 300 medals");
		Fill(menu);
	}

	// One ItemShop entry for each class of an item type, priced in turn; type t holds the ids
	// 3t-2 to 3t, so the first class of each is the one a new character owns.
	static void Items(GameObject tab, int type, params int[] price)
	{
		for (int i = 0; i < price.Length; i++) {
			int id = 3 * type - 2 + i;
			GameObject item = Obj("Item" + id, tab);
			item.AddComponent<AudioSource>();
			ItemShop shop = item.AddComponent<ItemShop>();
			shop.ItemType = type;
			shop.ItemClassID = i + 1;
			shop.ItemID = id;
			shop.PriceItem = price[i];
			shop.Equipp = Btn(item, "Equip" + id, null).gameObject;
			shop.BoxPrice = Btn(item, "Buy" + id, null).gameObject;
			Txt(shop.BoxPrice, "Price" + id, price[i] + " medals");
		}
	}
}
