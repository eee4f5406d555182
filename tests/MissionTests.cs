/*
 * Plays missions entered through Loader with adjusted saves, and checks player setup, movement,
 * firing, tutorial steps, waves and the win or loss outcome. Tests move enemies away, disable the
 * ally or destroy enemies or the player to force an outcome. Then they run the engine for set
 * seconds and read the board texts, the shown objects and the save. Bullets filters live bullets
 * by SideBullet, and LastLoaded returns the last two scene names recorded by Play, which after a
 * board button are Loader and the target scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// Mission set-up, the player's soldier and the mission's outcome.
public class MissionTests
{
	static GameObject Player()
	{
		return Play.Find("Player");
	}

	static BulletController[] Bullets(int side)
	{
		return Object.FindObjectsOfType<BulletController>().Where(b => b.SideBullet == side).ToArray();
	}

	// Sends the first wave far off and the ally away, so that nothing meets the player.
	static void ClearField()
	{
		Play.Find("Wave1").transform.position = new Vector3(500, 0, 0);
		Play.Find("Ally").SetActive(false);
	}

	[Fact]
	public void TheMissionDressesThePlayerAndGivesHimTheStyleHp()
	{
		Play.Enter("Stage_2", save => {
			save.ItemClassId[3] = 2;
			save.ItemClassId[4] = 3;
			save.ItemClassId[5] = 2;
			save.GunId = 4;
		});
		// The three style tables are indexed by the values written to ItemClassId[3], [4] and [5]
		// above, and are added to BaseHp.
		int hp = UserAccountManager.BaseHp + UserAccountManager.StyleHP1[2] + UserAccountManager.StyleHP2[3] + UserAccountManager.StyleHP3[2];
		Assert.Equal(hp, Player().GetComponent<HitBomb>().PlayerHp);
		Assert.Equal(new float[] { hp, hp }, new[] { Player().GetComponent<HpLife>().CurrentHp, Player().GetComponent<HpLife>().WholeHp });
		IconFace face = Play.Find<IconFace>("Face");
		// A full bar: current equals whole and the fill amount is 1.
		Assert.Equal(new float[] { hp, hp, 1f }, new[] { face.CurrentHp, face.WholeHp, face.BarG.fillAmount });
		Assert.Equal(hp.ToString(), face.TurnNumber.text);
		// GunId 4 from the save also becomes the bullet in use.
		Assert.Equal(new[] { 4, 4 }, new[] { Player().GetComponent<PlayerData>().GunId, Player().GetComponent<PlayerData>().BulletId });
	}

	[Fact]
	public void CupsFourteenAndSixteenGoUnderTheSecondAnchorAndTheNextCupBackUnderTheFirst()
	{
		Play.Enter("Stage_2");
		IconFace face = Play.Find<IconFace>("Face");
		face.CupId = 14;
		face.LoadFace();
		// Cup 14 is placed under the second anchor only.
		Assert.Equal(new[] { 0, 1 }, new[] { face.CupPos.transform.childCount, face.CupPos2.transform.childCount });
		face.CupId = 1;
		// Loading again with cup 1 empties the second anchor and puts the new cup under the first,
		// so the earlier cup is removed.
		face.LoadFace();
		Assert.Equal(new[] { 1, 0 }, new[] { face.CupPos.transform.childCount, face.CupPos2.transform.childCount });
	}

	[Fact]
	public void AMissionWithoutASaveGoesBackToSplash()
	{
		// Starts the scene directly on an empty save folder, with no Loader and no save.
		Play.Start("Stage_2");
		Engine.Step();
		Assert.Equal("Splash", Play.Scene());
	}

	[Fact]
	public void TheSoldierWalksAndAimsWhereTheJoystickPoints()
	{
		Play.Enter("Stage_2");
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Engine.Run(1f);
		// About 2 units after 1 s at full right, facing right through a positive x scale.
		Assert.InRange(Player().transform.position.x, 1.9f, 2.1f);
		Assert.True(Player().transform.localScale.x > 0);
		CrossPlatformInputManager.SetAxis("Horizontal", -1);
		Engine.Run(0.5f);
		// Half a second at full left brings him back about 1 unit and flips the scale negative.
		Assert.InRange(Player().transform.position.x, 0.9f, 1.1f);
		Assert.True(Player().transform.localScale.x < 0);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		// Pushing the stick straight up tilts the turret to between 50 and 60 degrees.
		Assert.InRange(Play.Find<PlayerController>("Player").TurretAngle.transform.localEulerAngles.z, 50f, 60f);
	}

	[Fact]
	public void JumpLiftsTheSoldierAndASecondTapRollsHimForwardOnce()
	{
		Play.Enter("Stage_2");
		Rigidbody2D body = Player().GetComponent<Rigidbody2D>();
		Host.Click("Jump");
		Engine.Step();
		Assert.True(body.velocity.y > 0);
		// The first tap lifts him straight up.
		Assert.Equal(0f, body.velocity.x);
		Host.Click("Jump");
		Engine.Step();
		Host.Click("Jump");
		Engine.Step();
		// The second tap gives the forward speed JumpX, and the third tap must not add to it.
		Assert.Equal(Play.Find<PlayerController>("Player").JumpX, body.velocity.x, 3);
	}

	[Fact]
	public void HoldingFireShootsTheWeaponsBulletsAtItsRateAndSwapChangesTheWeapon()
	{
		Play.Enter("Stage_2");
		ClearField();
		Host.Hold("Fire", 0.95f);
		// Four player bullets in 0.95 s of holding fire, each carrying index 1 of the attack and
		// damage tables.
		Assert.Equal(4, Bullets(1).Length);
		Assert.All(Bullets(1), b => Assert.Equal(new[] { UserAccountManager.AtkB[1], UserAccountManager.DmgB[1] }, new[] { b.PlayerAtk, b.PlayerDmg }));
		// Lets the fired bullets clear before the bazooka check, so Single finds only the new
		// bullet.
		Engine.Run(5f);

		PlayerData data = Player().GetComponent<PlayerData>();
		Host.Click("Switch");
		Assert.Equal(data.BazookaId, data.BulletId);
		Host.Hold("Fire", 0.1f);
		Assert.Equal(UserAccountManager.AtkB[data.BazookaId], Bullets(1).Single().PlayerAtk);
		Assert.NotNull(Play.Find("Smoke"));
		// Waits before switching back to the gun.
		Engine.Run(2f);
		Host.Click("Switch");
		Assert.Equal(data.GunId, data.BulletId);
	}

	[Fact]
	public void TheBazookaSlowsHimInTheAirTheSameBothWays()
	{
		Play.Enter("Stage_2");
		ClearField();
		PlayerController player = Play.Find<PlayerController>("Player");
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Host.Click("Switch");
		Host.Click("Jump");
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Engine.Run(0.1f);
		Assert.Equal(player.BazspeedX, body.velocity.x);
		CrossPlatformInputManager.SetAxis("Horizontal", -1);
		Engine.Run(0.1f);
		// The air speed with the bazooka is the same BazspeedX in both directions, only the sign
		// changes.
		Assert.Equal(-player.BazspeedX, body.velocity.x);
	}

	[Fact]
	public void TheTutorialAdvancesWithThePlayersWayAndTheFirstSoldiersDeath()
	{
		Play.Enter("Stage_1");
		Text tutorial = Play.Find<Text>("Tutorial");
		Assert.Equal("Chapter 1: The Battle Of Gabriel", tutorial.text);
		// At first the fire, jump and swap buttons are hidden.
		Assert.False(Play.Shown("Fire") || Play.Shown("Jump") || Play.Shown("Swap"));
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Engine.Run(2f);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		Assert.Equal("Press And Hold The Fire Button!!", tutorial.text);
		Assert.True(Play.Shown("Fire"));
		// Holding fire for 3 s kills the tutorial soldier, and that death moves the text to the
		// jump step.
		Host.Hold("Fire", 3f);
		Engine.Run(1f);
		Assert.Null(Play.Find("Soldier"));
		Assert.Equal("Single Tap Jump Button", tutorial.text);
		Assert.True(Play.Shown("Jump"));
		Host.Click("Jump");
		Engine.Run(1f);
		// After one jump he is back on the ground at y about 0.
		Assert.InRange(Player().transform.position.y, -0.1f, 0.1f);
		Assert.Equal("Double Tap Jump Button", tutorial.text);
		Host.Click("Jump");
		Engine.Run(0.1f);
		Host.Click("Jump");
		// Two quick taps finish the jump steps.
		Assert.Equal("Move Right...", tutorial.text);
	}

	[Fact]
	public void ALoneMissionStartsByParachuteThatComesDownSlowlyAndFoldsOnLanding()
	{
		Play.Enter("Lone_1");
		PlayerController player = Play.Find<PlayerController>("Player");
		Assert.True(player.Parachute);
		float top = player.transform.position.y;
		Engine.Run(2f);
		// Falls about 2 units in 2 s under the parachute.
		Assert.InRange(top - player.transform.position.y, 1.9f, 2.01f);
		// Steps until the parachute is gone, capped at 10 s of game time so that a missed landing
		// fails the test instead of hanging it.
		while (player.Parachute && Time.time < 10f) {
			Engine.Step();
		}
		Assert.InRange(player.transform.position.y, -0.1f, 0.1f);
		Assert.True(player.Para.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Fold"));
	}

	static void KillEnemies()
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			Object.Destroy(enemy);
		}
	}

	static string[] LastLoaded()
	{
		return Play.Loaded.Skip(Play.Loaded.Count - 2).ToArray();
	}

	[Theory]
	[InlineData("Stage_2", 2, 3, 5, "Medal5")]
	[InlineData("Stage_2", 4, 4, 1, "Medal1")]
	[InlineData("Lone_1", 1, 2, 5, "Medal5")]
	public void AWinPaysMedalsAndOpensTheNextMissionTheFirstTime(string scene, int done, int doneAfter, int medals, string badge)
	{
		// The counter that is not under test is set to 1.
		bool lone = scene.StartsWith("Lone");
		Play.Enter(scene, save => {
			save.MissionDone = lone ? 1 : done;
			save.LoneMissionDone = lone ? done : 1;
		});
		KillEnemies();
		Engine.Run(2.5f);
		Assert.True(Play.Shown("Victory") && Play.Shown(badge));
		Assert.False(Play.Shown("Player"));
		Game saved = SaveLoad.Load();
		// From MissionDone 2, winning Stage_2 unlocks 3 and pays 5 medals. From 4, a replay keeps
		// 4 and pays 1. Lone_1 from 1 goes to 2 and pays 5.
		Assert.Equal(new[] { doneAfter, medals }, new[] { lone ? saved.LoneMissionDone : saved.MissionDone, saved.Medal });
	}

	[Fact]
	public void LosingThePlayerLosesTheMission()
	{
		Play.Enter("Stage_2");
		Object.Destroy(Player());
		Engine.Run(2.5f);
		Assert.True(Play.Shown("GameOver"));
		Assert.False(Play.Shown("Victory"));
		// A loss leaves the progress at 1 and pays nothing.
		Assert.Equal(new[] { 1, 0 }, new[] { SaveLoad.Load().MissionDone, SaveLoad.Load().Medal });
		Host.Click("Quit");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Loader", "MainMenu" }, LastLoaded());
	}

	// Stage_10's retreat order holds the board 15 s; a death meanwhile still ends in defeat.
	[Fact]
	public void LosingThePlayerDuringTheRetreatOrderLosesTheMission()
	{
		Play.Enter("Stage_10", save => save.MissionDone = 10);
		MissionHero hero = Play.Find<MissionHero>("MissionHero");
		foreach (GameObject wave in new[] { hero.Wave1, hero.Wave2, hero.Wave3, hero.Wave4 }) {
			wave.transform.position = new Vector3(500, 0, 0);
		}
		Play.Find("Ally").SetActive(false);
		// All four waves are far away and the ally is gone, so nothing kills the player before the
		// retreat order shows at 82 s.
		Engine.Run(82f);
		Assert.Equal("Full Back!!! We Cant Handle This!!!", hero.BoardzText.text);
		Object.Destroy(Player());
		// 16 s runs past the 15 s hold of the board.
		Engine.Run(16f);
		Assert.True(Play.Shown("GameOver"));
	}

	[Fact]
	public void TheLastLoneMissionIsWonPastTheEnemyLine()
	{
		Play.Enter("Lone_7", save => save.LoneMissionDone = 7);
		// x = 181 puts the player past the enemy line of the last lone mission.
		Player().transform.position = new Vector3(181, 0, 0);
		Engine.Run(1.5f);
		Assert.True(Play.Shown("Victory"));
		// Winning Lone_7 moves LoneMissionDone from 7 to 8.
		Assert.Equal(8, SaveLoad.Load().LoneMissionDone);
	}

	[Fact]
	public void WavesComeOnTheirSecondsWithTheBoardsWords()
	{
		Play.Enter("Stage_3");
		ClearField();
		Text board = Play.Find<Text>("BoardText");
		Assert.Equal("Defend This High Ground!!!", board.text);
		// The timings add up: the text changes by 6 s, Wave2 appears between 13.5 and 14.5 s, and
		// Wave3 appears between 38.5 and 39.5 s.
		Engine.Run(6f);
		Assert.Equal("The Enemy Is Coming!!!", board.text);
		Engine.Run(7.5f);
		Assert.False(Play.Shown("Wave2"));
		Engine.Run(1f);
		Assert.True(Play.Shown("Wave2"));
		Engine.Run(24f);
		// By 38.5 s the board is hidden as well.
		Assert.False(Play.Shown("Wave3") || Play.Shown("Board"));
		Engine.Run(1f);
		Assert.True(Play.Shown("Wave3"));
	}

	[Fact]
	public void TheBoardsLeadToTheSameMissionTheNextOneOrTheMenu()
	{
		Play.Enter("Stage_2");
		KillEnemies();
		Engine.Run(2.5f);
		// The victory board's Replay reloads the same mission through Loader.
		Host.Click("Replay");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Loader", "Stage_2" }, LastLoaded());
		KillEnemies();
		Engine.Run(2.5f);
		// NextMission goes on to Stage_3.
		Host.Click("NextMission");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Loader", "Stage_3" }, LastLoaded());
		Host.Click("Pause");
		// Pause and GoExit leave the mission for the main menu.
		Host.Click("GoExit");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Loader", "MainMenu" }, LastLoaded());
	}
}
