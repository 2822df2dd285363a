/*
 * Drives the tutorial, achievements and leaderboard screens through the GameTest helpers. Each
 * test seeds PlayerPrefs or network state, loads a scene and plays scripted taps or back presses.
 * It then checks x positions, visibility, label text and the loaded level name.
 */
using UnityEngine;
using Xunit;

public class ScreensTests : GameTest
{
	/// <summary>
	/// Throws a NullReferenceException when no active object has that name, because GameObject.Find
	/// then returns null.
	/// </summary>
	private static float X(string name)
	{
		return GameObject.Find(name).transform.position.x;
	}

	[Fact]
	public void TutorialPagesThenTheFirstRound()
	{
		Load("Tutorial");
		// One Next tap moves both pages left by 4 units, from 0 and 4 to -4 and 0, and hides Next
		// on the last page.
		Play("tap Btn_Arrow_Next");
		Assert.Equal(-4, X("tutorial_1"));
		Assert.Equal(0, X("tutorial_2"));
		Assert.False(Shown("Btn_Arrow_Next"));
		Assert.True(Shown("Btn_Arrow_Prev"));

		Play("tap Btn_Arrow_Prev");
		Assert.Equal(0, X("tutorial_1"));
		Assert.Equal(4, X("tutorial_2"));
		// Btn_Next_Fail stays hidden on the first page, so the test returns to the second page
		// before tapping it.
		Assert.False(Shown("Btn_Next_Fail"));

		Play("tap Btn_Arrow_Next", "tap Btn_Next_Fail");
		Assert.Equal("ArcadeScene", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialFromTheMenuGoesBackToIt()
	{
		Load("MainMenu");
		Play("tap Btn_Options", "tap Btn_Tutorial");
		// Opening the tutorial from options stores 1 in TutorialFromMM, and back then returns to
		// MainMenu.
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialFromMM"));
		Assert.Equal("Tutorial", Application.loadedLevelName);

		Play("back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AchievementPagesShowTitlesDescriptionsAndUnlocks()
	{
		PlayerPrefs.SetInt("Perfect Knifeman", 1);
		PlayerPrefs.SetInt("Fast Finger", 1);
		Load("Achievements");
		Assert.Equal(Text(12), Label("UI Group Labels/lbl_ach1_uiL").Value);
		Assert.Equal(Text(25), Label("UI Group Labels/lbl_ach4_uiL_dsc").Value);
		Assert.False(Shown("Unlock_Achievement_List_1"));
		Assert.True(Shown("Unlock_Achievement_List_2"));
		Assert.False(Shown("Page_Up"));

		Play("tap Page_Down");
		Assert.Equal(Text(16), Label("UI Group Labels/lbl_ach1_uiL").Value);
		Assert.False(Shown("Unlock_Achievement_List_2"));
		Play("tap Page_Down");
		// The third page label is a literal with surrounding spaces, and Ic_Achievement_4 and
		// Page_Down are both hidden there.
		Assert.Equal(" Lord of Knives ", Label("UI Group Labels/lbl_ach3_uiL").Value);
		Assert.True(Shown("Unlock_Achievement_List_2"));
		Assert.False(Shown("Ic_Achievement_4"));
		Assert.False(Shown("Page_Down"));

		Play("tap Page_Up", "tap Page_Up");
		Assert.Equal(Text(12), Label("UI Group Labels/lbl_ach1_uiL").Value);
		Assert.False(Shown("Page_Up"));

		Play("tap Btn_Back_Achievements");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("Achievements");
		Play("back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LeaderboardsListLocalThenGlobalScores()
	{
		PlayerPrefs.SetInt("HighScoreCount", 2);
		PlayerPrefs.SetString("HighScoreIndex0", "BOB__ 60 0");
		PlayerPrefs.SetString("HighScoreIndex1", "AMY__ 75 0");
		NetworkManager.GetInstance().Login("player");
		NetworkManager.GetInstance().AddToLeaderboard("ZED", "90");
		Load("Leaderboards");
		// Local scores appear highest first, each with its stored last field cut but its space
		// kept, and MENUE 50 fills the third row.
		Assert.Equal("AMY__ 75 ", TextOf("HighScore1"));
		Assert.Equal("BOB__ 60 ", TextOf("HighScore2"));
		Assert.Equal("MENUE 50 ", TextOf("HighScore3"));

		Play("tap Btn_Global");
		// The global list puts ZED 90 above MENUE 50, with no trailing spaces.
		Assert.Equal("ZED 90", TextOf("HighScore1"));
		Assert.Equal("MENUE 50", TextOf("HighScore2"));

		Play("tap Btn_Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("Leaderboards");
		Play("back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
