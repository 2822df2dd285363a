/*
 * Drives the main menu through typed taps and the back key, then checks what is shown, which
 * labels and displays are set, what is stored in PlayerPrefs and what the stubbed engine writes to
 * Output. Launch counters stored before Load decide whether the featured-game offer or the rate
 * prompt opens, and flags stored by one level are read back by a later Load. Each test starts on
 * the fresh engine, empty preferences and English culture that the base class sets up.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Keys into the UI manager's controls are the group name, a slash, then the label name.
	/// </summary>
	private const string FeedbackLabel = "UI Group SendFeedback/Label_SendFeedback";
	private const string MoreAppsLabel = "UI Group MoreApps/Label_MoreApps";

	[Fact]
	public void PlayGoesToTheTutorialUntilARoundWasPlayed()
	{
		Load("MainMenu");
		Play("tap Btn_Play");
		Assert.Equal("Tutorial", Application.loadedLevelName);

		Load("ArcadeScene");
		Load("MainMenu");
		Play("tap Btn_Play");
		Assert.Equal("ArcadeScene", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsToggleClickSoundsAndMusicAndKeepThem()
	{
		Load("MainMenu");
		Play("tap Btn_Options");
		Assert.True(Shown("Bg_Options"));
		Assert.False(Shown("Btn_Play"));

		Play("tap Btn_Options_BGM_Toggle", "tap Btn_Options_Music_Toggle");
		// Muting through a toggle stores 1 under its PlayerPrefs key and switches the button's
		// display to Btn_Mute.
		Assert.Equal(1, PlayerPrefs.GetInt("isBGMMute"));
		Assert.Equal(1, PlayerPrefs.GetInt("isMusicMute"));
		Assert.Equal("Btn_Mute", Display("Btn_Options_BGM_Toggle"));
		Assert.Equal("Btn_Mute", Display("Btn_Options_Music_Toggle"));
		Assert.True(Levels.music.mute);
		// Splitting on the marker gives one more piece than there are matches, so this counts the
		// click sounds written to Output.
		Assert.Equal(2, Output.Split("sound: ButtonClick").Length - 1);

		Play("tap Btn_Options_Close");
		Assert.False(Shown("Bg_Options"));
		Assert.True(Shown("Btn_Play"));

		// A fresh load reads the mute flags back from PlayerPrefs, so both the display and the
		// music keep their muted state.
		Load("MainMenu");
		Assert.Equal("Btn_Mute", Display("Btn_Options_BGM_Toggle"));
		Assert.True(Levels.music.mute);
		Play("tap Btn_Options", "tap Btn_Options_Music_Toggle");
		Assert.Equal("Btn_UnMute", Display("Btn_Options_Music_Toggle"));
		Assert.False(Levels.music.mute);
	}

	[Fact]
	public void FeedbackOpensTheMailComposer()
	{
		Load("MainMenu");
		Play("tap Btn_SendFeedback");
		Assert.Equal(Text(44), Label(FeedbackLabel).Value);

		Play("tap Btn_SendFeedback_Yes");
		Assert.Contains("e-mail composer opened: to support@publisher.example, subject ", Output);
		Play("tap Btn_SendFeedback_No");
		Assert.False(Shown("Bg_SendFeedback"));
		// A closed dialog resets its label to a single space, not to an empty string.
		Assert.Equal(" ", Label(FeedbackLabel).Value);
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage()
	{
		Load("MainMenu");
		Play("tap Btn_MoreGames");
		Assert.Equal(Text(42), Label(MoreAppsLabel).Value);
		Play("tap Btn_MoreApps_No");
		Assert.False(Shown("Bg_MoreApps"));

		Play("tap Btn_MoreGames", "tap Btn_MoreApps_Yes");
		Assert.Contains("URL opened: https://play.google.com/store/apps/developer?id=Example+Studio", Output);
		Assert.False(Shown("Bg_MoreApps"));
	}

	[Fact]
	public void FeaturedGameShowsOnTheThirdLaunchOnly()
	{
		// The load raises the stored count from 3 to 4 and shows the featured offer in the
		// MoreApps dialog, while the next load, which raises 4 to 5, does not show it.
		PlayerPrefs.SetInt("runCounter", 3);
		Load("MainMenu");
		Assert.True(Shown("FeaturedYes"));
		Assert.Equal(Text(42), Label(MoreAppsLabel).Value);
		Assert.Equal(4, PlayerPrefs.GetInt("runCounter"));
		Play("tap FeaturedYes");
		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=com.example.games.puzzle.matchstickpuzzles&hl=en", Output);
		Assert.False(Shown("Bg_MoreApps"));

		Load("MainMenu");
		Assert.False(Shown("FeaturedYes"));
		// With the count set back to 3 the offer opens again, and No closes it and brings back the
		// menu.
		PlayerPrefs.SetInt("runCounter", 3);
		Load("MainMenu");
		Play("tap Btn_MoreApps_No");
		Assert.False(Shown("FeaturedYes"));
		Assert.True(Shown("Btn_Play"));
	}

	/// <summary>
	/// A stored 5 opens the prompt on load. Later restarts the counter at 0, while No, Yes and the
	/// back key all store 200, and only Yes opens the store page.
	/// </summary>
	[Theory]
	[InlineData("tap Btn_RateApp_Later", 0)]
	[InlineData("tap Btn_RateApp_No", 200)]
	[InlineData("tap Btn_RateApp_Yes", 200)]
	[InlineData("back", 200)]
	public void RatePromptOnTheFifthLaunch(string answer, int counter)
	{
		PlayerPrefs.SetInt("rateAppCounter", 5);
		Load("MainMenu");
		Assert.True(Shown("Bg_RateApp"));
		Assert.Equal(Text(41), Label("UI Group RateApp/Label_RateApp").Value);

		Play(answer);
		Assert.False(Shown("Bg_RateApp"));
		Assert.Equal(counter, PlayerPrefs.GetInt("rateAppCounter"));
		Assert.Equal(answer == "tap Btn_RateApp_Yes", Output.Contains("URL opened: http://play.google.com/store/apps/details?id=com.example.games.chainsawslicer"));
	}

	[Fact]
	public void ExitAsksFirstThenLogsOutAndQuits()
	{
		Load("MainMenu");
		Play("tap Btn_Exit");
		Assert.True(Shown("Bg_Exit"));
		Play("tap Btn_Exit_No");
		Assert.False(Shown("Bg_Exit"));
		// With no dialog open, back opens the exit dialog, and a second back closes it again.
		Play("back");
		Assert.True(Shown("Bg_Exit"));
		Play("back");
		Assert.False(Shown("Bg_Exit"));
		Assert.True(Shown("Btn_Play"));

		NetworkManager.GetInstance().Login("player");
		Play("tap Btn_Exit");
		// Program.Run returns false once the command has quit the application, and quitting logs
		// out, so the status then starts with '0' instead of the '2' seen while logged in.
		Assert.False(Program.Run("tap Btn_Exit_Yes"));
		Assert.Contains("application quit", Output);
		Assert.Equal('0', NetworkManager.GetInstance().GetStatus()[0]);
	}

	[Fact]
	public void WeaponsDialogSelectsAnUnlockedWeaponForTheNextRound()
	{
		// This achievement unlocks the cotton bud box, while the ballpen box stays locked.
		PlayerPrefs.SetInt("Perfect Knifeman", 1);
		Load("MainMenu");
		Play("tap Btn_Weapons");
		Assert.True(Shown("Box_Weapon_CottonBud"));
		Assert.False(Shown("Box_Weapon_CottonBud_Locked"));
		Assert.True(Shown("Box_Weapon_Ballpen_Locked"));

		Play("tap Box_Weapon_Ballpen");
		// A tap on a hidden button only reports that it is not shown and changes nothing.
		Assert.Contains("Box_Weapon_Ballpen is not shown", Output);
		Play("tap Box_Weapon_CottonBud");
		// Choosing a weapon stores 1 under its box name and 0 under the default big knife, whose
		// display falls back from Used to Unlock.
		Assert.Equal(1, PlayerPrefs.GetInt("Box_Weapon_CottonBud"));
		Assert.Equal(0, PlayerPrefs.GetInt("Box_Weapon_BigKnife"));
		Assert.Equal("Box_Weapon_Used", Display("Box_Weapon_CottonBud"));
		Assert.Equal("Box_Weapon_Unlock", Display("Box_Weapon_BigKnife"));
		Play("tap Btn_Wapons_Close");
		Assert.False(Shown("Box_Weapon_CottonBud"));
		Assert.True(Shown("Btn_Play"));

		// The next round shows only the chosen model, and the default Weapon renderer is hidden.
		Load("ArcadeScene");
		Assert.True(Shown("Cottonbud"));
		Assert.False(Shown("Weapon"));
		Assert.False(Shown("Balisong"));
	}

	[Fact]
	public void UnlockAchievementsUnlocksEveryWeapon()
	{
		Load("MainMenu");
		// The unlock is called straight on the ItemManager component of the loaded menu, and it
		// must come before the dialog is opened.
		GameObject.Find("ItemManager").GetComponent<ItemManager>().UnlockAchievements();
		Play("tap Btn_Weapons");
		foreach (string weapon in new[] { "CottonBud", "Ballpen", "Balisong", "Pencil", "Toothpick" }) {
			Assert.True(Shown("Box_Weapon_" + weapon));
			Assert.False(Shown("Box_Weapon_" + weapon + "_Locked"));
		}
	}

	[Fact]
	public void MenuIsInEnglishAndOpensAchievementsAndLeaderboards()
	{
		Load("MainMenu");
		Assert.Equal("Title_EN", GameObject.Find("MainTitle").renderer.material.name);
		Assert.Equal("ARIALUNI20", Label(FeedbackLabel).font);
		// Each label takes its font name from the localization manager for the English culture.
		Assert.Equal("AlÇgre Sans_48", Label(MoreAppsLabel).font);

		Play("tap Btn_Achievements");
		Assert.Equal("Achievements", Application.loadedLevelName);
		Load("MainMenu");
		Play("tap Btn_Leaderboards");
		Assert.Equal("Leaderboards", Application.loadedLevelName);
	}
}
