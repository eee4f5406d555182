/*
 * Drives the main menu through Host clicks and checks panel visibility, mission pages, the medal
 * store and rewarded ads against the save read back with SaveLoad.Load. Each test starts from a
 * new character's save, either directly with Play.NewCharacter or through Play.Enter with fields
 * changed first. Entries reads a mission box's rows in child order, and Medals reads the medal
 * counter label, so the tests can compare what is shown with what is saved.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Menu panels, missions, the store, medal purchases and the rewarded ad.
public class MenuTests
{
	static MissionManager[] Entries(string box)
	{
		Transform list = Play.Find(box).transform;
		// One MissionManager per child of the box, in sibling order.
		return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<MissionManager>()).ToArray();
	}

	static string Medals()
	{
		return Play.Find<Text>("Medals").text;
	}

	[Fact]
	public void PanelsAndStoreTabsShowOneAtATimeAndExitQuits()
	{
		Play.NewCharacter();
		string[] panels = { "CampaignMenu", "LoneMenu", "StoreMenu", "MedalMenu", "ExitPanel" };
		Assert.DoesNotContain(panels, Play.Shown);
		Host.Click("Campaign");
		Host.Click("Lone");
		// Opening Campaign and then Lone leaves both panels shown, so each is closed by its own
		// button before the store is opened.
		Assert.Equal(new[] { "CampaignMenu", "LoneMenu" }, panels.Where(Play.Shown));
		Host.Click("CloseCampaign");
		Host.Click("CloseLone");
		Host.Click("Store");
		string[] tabs = { "Rifles", "Bazookas", "Characters", "Cups", "Props" };
		string[] buttons = { "RifleTab", "BazookaTab", "CharacterTab", "CupTab", "PropTab" };
		// The store opens on Rifles.
		Assert.Equal(new[] { "Rifles" }, tabs.Where(Play.Shown));
		// Clicks the tabs from last to first, so each click moves away from a different tab than
		// the one just shown.
		for (int i = tabs.Length - 1; i >= 0; i--) {
			Host.Click(buttons[i]);
			Assert.Equal(new[] { tabs[i] }, tabs.Where(Play.Shown));
		}
		Host.Click("MedalStore");
		Assert.Equal(new[] { "MedalMenu" }, panels.Where(Play.Shown));
		Host.Click("Exit");
		Host.Click("No");
		Assert.False(Play.Shown("ExitPanel"));
		Host.Click("Exit");
		Host.Click("Yes");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void MissionPagesShowEachStatusAndOnlyPlayableEntriesStart()
	{
		Play.Enter("MainMenu", save => save.MissionDone = 3);
		Host.Click("Campaign");
		Assert.Equal(Enumerable.Range(1, 8), Entries("MissionBox").Select(m => m.MissionId));
		// With MissionDone = 3, missions 1 and 2 get status 2, mission 3 gets 0 and missions 4 to
		// 8 get 1.
		Assert.Equal(new[] { 2, 2, 0, 1, 1, 1, 1, 1 }, Entries("MissionBox").Select(m => m.StatusId));
		Assert.True(Play.Shown("Next"));
		Assert.False(Play.Shown("Prev"));
		Host.Click("Lone");
		Assert.Equal(Enumerable.Range(1, 7), Entries("LoneMissionBox").Select(m => m.MissionId));
		Assert.False(Play.Shown("LoneNext") || Play.Shown("LonePrev"));
		Host.Click("CloseLone");

		Host.Click("Next");
		Host.Click("Next");
		Engine.Step();
		// The first page holds missions 1 to 8, so two Next clicks reach 17 to 24. Next is hidden
		// there, so this is the last page.
		Assert.Equal(Enumerable.Range(17, 8), Entries("MissionBox").Select(m => m.MissionId));
		Assert.False(Play.Shown("Next"));
		Assert.True(Play.Shown("Prev"));
		// Returns to the first page, where missions 3 and 4 are listed.
		Host.Click("Prev");
		Host.Click("Prev");
		Engine.Step();

		// Mission 4 has status 1 and must not leave the menu. Mission 3 has status 0 and loads
		// Loader, then Stage_3.
		Host.Click("Mission#4");
		Engine.Run(0.1f);
		Assert.Equal("MainMenu", Play.Scene());
		Host.Click("Mission#3");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Loader", "Stage_3" }, Play.Loaded.Skip(Play.Loaded.Count - 2));
	}

	[Fact]
	public void BuyingSpendsMedalsOnlyWhenThereAreEnough()
	{
		Play.Enter("MainMenu", save => save.Medal = 50);
		Host.Click("Store");
		Engine.Step();
		Host.Click("Buy2");
		// 50 medals less the price leaves 20, and item 2 is marked owned with status 1.
		Assert.Equal(new[] { 20, 1 }, new[] { SaveLoad.Load().Medal, SaveLoad.Load().ItemShopStatus[2] });
		Assert.Equal("20", Medals());
		Assert.True(Play.Shown("Equip2"));
		Assert.False(Play.Shown("Buy2"));

		// With 20 medals item 3 cannot be bought, so the medals, its status and its Buy button all
		// stay as they were.
		Host.Click("Buy3");
		Assert.Equal(new[] { 20, 0 }, new[] { SaveLoad.Load().Medal, SaveLoad.Load().ItemShopStatus[3] });
		Assert.True(Play.Shown("Buy3"));
	}

	[Fact]
	public void EquippingARifleSavesItsIdAndRedrawsTheCharacter()
	{
		Play.Enter("MainMenu", save => save.ItemShopStatus[3] = 1);
		Host.Click("Store");
		Engine.Step();
		Host.Click("Equip3");
		// Equipping store item 3 saves GunId 4 and puts 3 in ItemClassId[1].
		Assert.Equal(new[] { 4, 3 }, new[] { SaveLoad.Load().GunId, SaveLoad.Load().ItemClassId[1] });
		PlayerData character = Play.Find<PlayerData>("Character");
		Assert.Equal(4, character.BulletId);
		// The redrawn character carries the new bullet and has Weapon4 as the first child of its
		// weapon anchor.
		Assert.Equal("Weapon4", character.WeaponPos.transform.GetChild(0).name);
	}

	[Fact]
	public void TheSecondGenderHasItsOwnItemsAndTables()
	{
		Play.Enter("MainMenu", save => {
			save.Gender = 2;
			save.ItemShopStatus[8] = 1;
			save.ItemShopStatus[14] = 1;
		});
		Host.Click("Store");
		Host.Click("CharacterTab");
		Engine.Step();
		// For gender 2 the male character and prop tables stay hidden.
		Assert.False(Play.Shown("MaleCharacters"));
		Host.Click("Equip8");
		Host.Click("PropTab");
		Engine.Step();
		Assert.False(Play.Shown("MaleProps"));
		Host.Click("Equip14");
		Game saved = SaveLoad.Load();
		Assert.Equal(new[] { 13, 13, 8, 0 }, new[] { saved.CharacterId, saved.HeadId, saved.EyeId, saved.AccesId });
	}

	[Fact]
	public void MedalPurchasesPayOnlyWhenProcessed()
	{
		Play.NewCharacter();
		Host.Click("MedalStore");
		Host.Click("Buy20");
		// Clicking Buy20 alone adds nothing.
		Assert.Equal(0, SaveLoad.Load().Medal);
		Assert.Equal("0", Medals());

		Product medals = new Product(new ProductDefinition("medal20", ProductType.Consumable));
		// Medals are added only when ProcessPurchase gets the product "medal20".
		AIPManager.Instance.ProcessPurchase(new PurchaseEventArgs(medals));
		Assert.Equal(20, SaveLoad.Load().Medal);
		Assert.Equal("20", Medals());
	}

	[Fact]
	public void ARewardedAdGivesTwoMedalsAndWaitsFifteenMinutes()
	{
		Play.NewCharacter();
		Assert.True(Play.Shown("Ads"));
		Host.Click("Ads");
		// Current time as whole seconds since the Unix epoch, in UTC.
		int now = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		Game saved = SaveLoad.Load();
		Assert.Equal(2, saved.Medal);
		// Epoch is set to about 900 s, or 15 minutes, ahead. The range allows for truncation and a
		// second passing between the click and this read.
		Assert.InRange(saved.Epoch - now, 899, 900);
		Assert.Equal("2", Medals());
		Assert.True(Play.Shown("Reward"));
		Assert.False(Play.Shown("Ads"));

		// Reloads the main menu through Loader. The Ads button stays hidden while the wait is
		// still running.
		UserAccountManager.AssignScene("MainMenu");
		UnityEngine.SceneManagement.SceneManager.LoadScene("Loader");
		Engine.Run(0.1f);
		Assert.False(Play.Shown("Ads"));
	}
}
