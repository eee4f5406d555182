/*
 * Runs the splash scene with no save, a save with Reset 0 or one with Reset 1, and checks that the
 * black overlay fades out and back to opaque before Loader and then CharacterNew or MainMenu load.
 * A second test creates a female character through Play.NewCharacter and reads back the saved
 * default parts, shop flags and mission flags.
 */
using UnityEngine;
using Xunit;

// Starting the game and creating a character.
public class AccountTests
{
	[Theory]
	[InlineData(-1, "CharacterNew")]
	[InlineData(0, "CharacterNew")]
	[InlineData(1, "MainMenu")]
	public void SplashFadesThenGoesWhereTheSaveSays(int reset, string next)
	{
		Play.Start("Splash", reset < 0 ? null : new Game { Reset = reset, Medal = 7 });
		SpriteRenderer black = Play.Find<SpriteRenderer>("BlackImpact");
		Engine.Run(1f);
		Assert.True(black.color.a < 0.6f);
		Engine.Run(5f);
		Assert.Equal(1f, black.color.a, 1);
		Assert.Equal(new[] { "Loader", next }, Play.Loaded);
		// Medal 7 from the save reaches the account only when Reset is 1; with no save or Reset 0
		// it reads 0.
		Assert.Equal(reset == 1 ? 7 : 0, UserAccountManager.Medal);
	}

	[Fact]
	public void OkDoneSavesTheFemaleDefaultsAndOpensTheMenu()
	{
		Play.NewCharacter(2);
		Assert.Equal("MainMenu", Play.Scene());
		Game saved = SaveLoad.Load();
		Assert.Equal(new[] { 2, 0, 0, 5, 6, 4, 1, 5, 0, 1 }, new[] { saved.Gender, saved.AccesId, saved.EarId, saved.EyeId, saved.HeadId, saved.CharacterId, saved.GunId, saved.BazookaId, saved.CupId, saved.Reset });
		Assert.Equal(new[] { 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, 1 }, saved.ItemShopStatus[..14]);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { saved.MissionDone, saved.LoneMissionDone, UserAccountManager.Gender - 1 });
	}
}
