/*
 * Plays ArcadeScene frame by frame on the engine's fixed 1/60 s step. Tests move time either with
 * typed wait commands or with Engine.Step in StrikeAt, which times a tap against the weapon's
 * sweep. They then check the score text, the sounds and spawned effects, the positions of the
 * fail, pause and name-entry panels, and what the round stores in PlayerPrefs and HighScore.
 * Because CoreScript keeps its state in static fields, such as score, isLose and isMaleHand, tests
 * set the score directly to reach thresholds quickly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	/// <summary>
	/// The Weapon object sweeps over the hand, and every weapon model follows it, as the first test
	/// checks after two seconds.
	/// </summary>
	private static Vector3 WeaponAt
	{
		get { return GameObject.Find("Weapon").transform.position; }
	}

	private static float Y(string name)
	{
		return GameObject.Find(name).transform.position.y;
	}

	/// <summary>Taps once the sweeping weapon is up over x, then lets the strike land.</summary>
	private static void StrikeAt(float x)
	{
		// Steps until the weapon is at least 7.5 high, its raised height, and within 0.4 of x. The
		// assertion fails the test after 1200 frames, which is 20 s at 1/60, or as soon as the
		// round is lost.
		for (int frame = 0; WeaponAt.y < 7.5f || Math.Abs(WeaponAt.x - x) >= 0.4f; frame++) {
			Assert.True(frame < 1200 && !CoreScript.isLose);
			Engine.Step();
		}
		// The wait of 0.05 s is three frames at the fixed step, enough for the strike to land
		// before the caller checks the result.
		Play("click 300 200", "wait 0.05");
	}

	/// <summary>
	/// The score is set after the load, which resets it to 0. Six seconds without a tap is long
	/// enough for the sweep to end the round, while 4.5 s is not, as
	/// ReachingBothEndsWithoutATapEndsTheRound shows.
	/// </summary>
	private static void LoseWithScore(int score)
	{
		Load("ArcadeScene");
		CoreScript.score = score;
		Play("wait 6");
	}

	[Fact]
	public void RoundStartsWithARandomHandItsBackgroundAndTheChosenWeaponOnTheSweep()
	{
		PlayerPrefs.SetInt("Box_Weapon_BigKnife", 1);
		Load("ArcadeScene");
		// The hand is chosen at random, so the test finds out which one was spawned and checks the
		// other is absent.
		bool male = GameObject.Find("Mhand_w_anims") != null;
		Animation hand = GameObject.Find(male ? "Mhand_w_anims" : "Fhand_w_anims").GetComponent<Animation>();
		Assert.Null(GameObject.Find(male ? "Fhand_w_anims" : "Mhand_w_anims"));
		Assert.Equal("init", hand.playingClip);
		Assert.Equal(0.4f, hand["init"].speed);
		string background = GameObject.Find("Background").renderer.material.mainTexture.name;
		// Each hand has its own pair of backgrounds to pick from.
		Assert.Contains(background, male ? new[] { "Carpenter", "Graffitti" } : new[] { "Girl's Table", "Kitchen" });
		Assert.True(Shown("Weapon"));
		Assert.False(Shown("Toothpick"));
		// Loading the round is what stores isFirstRun, which the main menu reads to skip the
		// tutorial.
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstRun"));
		Assert.Equal(0, CoreScript.score);
		Assert.False(Levels.music.mute);

		Play("wait 2");
		foreach (string model in new[] { "Cottonbud", "Ballpen", "Balisong", "Pencil", "Toothpick" })
			Assert.Equal(WeaponAt, GameObject.Find(model).transform.position);
	}

	[Fact]
	public void TapsScoreOnlyWhileTheWeaponIsUpAndOutsideTheCorner()
	{
		Load("ArcadeScene");
		// After 1 s the weapon is up, so a tap scores 1 and drops the weapon to 4.5. A second tap
		// while it is down does not score.
		Play("wait 1", "click 300 200");
		// The score is shown with two digits, so 1 appears as "01".
		Assert.Equal("01", TextOf("UI Score"));
		Assert.Equal(4.5f, WeaponAt.y);
		Assert.Contains("sound: WoodStab", Output);
		Assert.NotNull(GameObject.Find("WoodStab(Clone)"));

		Play("click 300 200");
		Assert.Equal("01", TextOf("UI Score"));
		Play("wait 0.2");
		Assert.Equal(7.5f, WeaponAt.y);
		// A tap near the far corner of the 960 by 640 screen does not score, even with the weapon
		// raised.
		Play("click 900 600");
		Assert.Equal("01", TextOf("UI Score"));
		Play("click 300 200");
		Assert.Equal("02", TextOf("UI Score"));
	}

	[Fact]
	public void MutedSoundsStaySilent()
	{
		PlayerPrefs.SetInt("isBGMMute", 1);
		PlayerPrefs.SetInt("isMusicMute", 1);
		Load("ArcadeScene");
		Play("wait 1", "click 300 200");
		Assert.Equal("01", TextOf("UI Score"));
		// Muted sounds leave no "sound:" line at all in Output, while the score still counts.
		Assert.DoesNotContain("sound:", Output);
		Assert.True(Levels.music.mute);
	}

	[Fact]
	public void StrikingAFingerEndsTheRound()
	{
		Load("ArcadeScene");
		// The strike at x 7 lands on a finger, which ends the round.
		StrikeAt(7);
		Assert.True(CoreScript.isLose);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		Assert.Contains(CoreScript.isMaleHand ? "sound: MaleHandStab" : "sound: FemaleHandStab", Output);
		Animation hand = GameObject.Find(CoreScript.isMaleHand ? "Mhand_w_anims" : "Fhand_w_anims").GetComponent<Animation>();
		Assert.Equal("hurt", hand.playingClip);
		Assert.Equal("01", TextOf("UI Score GameOver"));
		Assert.True(Shown("Dim_Mask"));
		Assert.False(Shown("UI Score"));
		// Once the round is lost, the fail image and its buttons are placed at these heights.
		Assert.Equal(-8999.5f, Y("Img_Fail"));
		Assert.Equal(-9000.45f, Y("Btn_Home"));
		Assert.Equal(-9000.45f, Y("Btn_Reset_Fail"));

		// After a loss, further taps no longer change the score.
		Play("wait 0.5", "click 300 200");
		Assert.Equal(1, CoreScript.score);
	}

	[Fact]
	public void ReachingBothEndsWithoutATapEndsTheRound()
	{
		Load("ArcadeScene");
		// At 4.5 s the sweep has not yet reached both ends, and by 6 s in total it has.
		Play("wait 4.5");
		Assert.False(CoreScript.isLose);
		Play("wait 1.5");
		Assert.True(CoreScript.isLose);
		Assert.Equal(-8999.5f, Y("Img_Fail"));
	}

	[Fact]
	public void GapStrikesCountPerFingerAndUnlockTheSlasher()
	{
		// The strike at x 10 is a pinky gap, so 9 becomes 10 and the Pinky Slasher achievement is
		// unlocked at that count.
		PlayerPrefs.SetInt("Pinky Score", 9);
		Load("ArcadeScene");
		StrikeAt(10);
		Assert.Equal(10, PlayerPrefs.GetInt("Pinky Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Pinky Slasher"));
		Assert.Equal(Text(15), Label("UI Group Pop Up/lbl_popup_uil").Value);
		Assert.True(Shown("BG_Achievements_Half"));
		Assert.Contains("sound: Achievement", Output);

		// Strikes at x 6 and x 4 count for the index and thumb gaps instead, and three strikes
		// spread over three gaps do not unlock Fast Finger.
		StrikeAt(6);
		StrikeAt(4);
		Assert.Equal(1, PlayerPrefs.GetInt("Index Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Thumb Score"));
		Assert.Equal(0, PlayerPrefs.GetInt("Fast Finger"));
		// The pop-up hides after 2 s and its label goes back to a single space.
		Play("wait 2");
		Assert.False(Shown("BG_Achievements_Half"));
		Assert.Equal(" ", Label("UI Group Pop Up/lbl_popup_uil").Value);
	}

	[Fact]
	public void FourMorePointsInOneGapUnlockFastFinger()
	{
		Load("ArcadeScene");
		// Four strikes in the same gap are not enough, and the fifth unlocks Fast Finger.
		for (int i = 0; i < 4; i++)
			StrikeAt(10);
		Assert.Equal(0, PlayerPrefs.GetInt("Fast Finger"));
		StrikeAt(10);
		Assert.Equal(1, PlayerPrefs.GetInt("Fast Finger"));
		Assert.Equal(Text(21), Label("UI Group Pop Up/lbl_popup_uil").Value);
	}

	/// <summary>
	/// Each score sits one below its threshold, so the strike reaches it: 39 + 1 = 40 gives Novice
	/// Knifeman with no weapon unlock, 99 + 1 = 100 unlocks the Balisong, and 29 + 1 = 30 with the
	/// cotton bud unlocks the Pencil.
	/// </summary>
	[Theory]
	[InlineData("Box_Weapon_BigKnife", 39, "Novice Knifeman", "BG_Achievements_Half", " ")]
	[InlineData("Box_Weapon_BigKnife", 99, "Lord of Knives", "BG_Achievements", "Balisong unlocked!")]
	[InlineData("Box_Weapon_CottonBud", 29, "Kill Me Softly", "BG_Achievements", "Pencil unlocked!")]
	public void ScoresUnlockAchievementsWithAPopUp(string weapon, int score, string achievement, string background, string unlocked)
	{
		PlayerPrefs.SetInt(weapon, 1);
		Load("ArcadeScene");
		CoreScript.score = score;
		StrikeAt(12);
		Assert.Equal(1, PlayerPrefs.GetInt(achievement));
		// The label holds padding around the name, hence Trim.
		Assert.Equal(achievement, Label("UI Group Pop Up/lbl_popup_uil").Value.Trim());
		Assert.Equal(unlocked, Label("UI Group Pop Up/lbl_popup2_uil").Value);
		Assert.True(Shown(background));
		Play("wait 2");
		Assert.False(Shown(background));
	}

	[Fact]
	public void PauseMenuStopsTheWeaponAndResumesIt()
	{
		Load("ArcadeScene");
		// The dropdown pauses the round. The weapon stays where it stopped and a tap does not
		// score.
		Play("wait 2", "tap Btn_Dropdown");
		Assert.Equal(-8999.5f, Y("Bg_Pause_Menu"));
		Assert.True(Shown("Dim_Mask"));
		Vector3 stopped = WeaponAt;
		Play("wait 1", "click 300 200");
		Assert.Equal(stopped, WeaponAt);
		Assert.Equal(0, CoreScript.score);

		// Back resumes the round, and after 0.5 s the menu has slid up to -8998.78 and the weapon
		// moves again.
		Play("back", "wait 0.5");
		Assert.Equal(-8998.78f, Y("Bg_Pause_Menu"));
		Assert.False(Shown("Dim_Mask"));
		Assert.NotEqual(stopped, WeaponAt);

		// The pause command pauses the round as the dropdown does, and a second tap on the
		// dropdown closes the menu again.
		Play("pause");
		Assert.Equal(-8999.5f, Y("Bg_Pause_Menu"));
		Play("tap Btn_Dropdown");
		Assert.Equal(-8998.78f, Y("Bg_Pause_Menu"));
	}

	[Fact]
	public void HomeAndResetLeaveAfterThreeSecondsAndBackLeavesTheFailScreenAtOnce()
	{
		Load("ArcadeScene");
		// Home leaves after 3 s, so at 2.9 s the round is still loaded and at 3.1 s the menu is.
		Play("tap Btn_Dropdown", "tap Btn_IGM_Home", "wait 2.9");
		Assert.Equal("ArcadeScene", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Load("ArcadeScene");
		Play("tap Btn_Dropdown", "tap Btn_Reset", "wait 3.1");
		// Output builds up over the whole test, so three loads are counted: the first Load, the
		// second Load and the reload caused by Reset.
		Assert.Equal(3, Output.Split("level loaded: ArcadeScene").Length - 1);

		// Six seconds loses the round, and back then leaves the fail screen without any delay.
		Play("wait 6", "back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NameEntryPicksLettersAndSavesTheScore()
	{
		// A score of 59 opens the name entry on the fail screen.
		LoseWithScore(59);
		Assert.True(Shown("Btn_Accept"));
		Assert.Equal(-8999.35f, Y("UI Score GameOver"));

		// The arrows move between letter boxes and step the character in the selected box, which
		// Down turns to 9 here.
		Play("tap Btn_Left_Arrow", "tap Btn_Down_Arrow");
		Assert.Equal("9", TextOf("LetterBox1"));
		Play("tap Btn_Up_Arrow", "tap Btn_Up_Arrow", "tap Btn_Right_Arrow", "tap Btn_Up_Arrow", "tap Btn_Up_Arrow");
		Assert.Equal("A", TextOf("LetterBox1"));
		Assert.Equal("B", TextOf("LetterBox2"));
		Play("tap Btn_Right_Arrow", "tap Btn_Right_Arrow", "tap Btn_Right_Arrow", "tap Btn_Right_Arrow", "tap Btn_Up_Arrow");
		Assert.Equal("A", TextOf("LetterBox5"));
		Assert.Equal("LetterBox_Normal", GameObject.Find("LetterBox1").renderer.material.mainTexture.name);
		HashSet<Texture> blink = new HashSet<Texture>();
		// Over 24 frames, which is 0.4 s, the selected box shows exactly two textures, so it
		// blinks between them.
		for (int frame = 0; frame < 24; frame++) {
			Engine.Step();
			blink.Add(GameObject.Find("LetterBox5").renderer.material.mainTexture);
		}
		Assert.Equal(2, blink.Count);

		Play("tap Btn_Accept");
		// The stored entry is the five boxes, the score and a trailing 0.
		Assert.Equal("AB__A 59 0", PlayerPrefs.GetString("HighScoreIndex0"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScoreCount"));
		Assert.False(Shown("Btn_Accept"));
		Assert.Equal(-9000.45f, Y("Btn_Home"));
	}

	[Fact]
	public void BackSkipsTheNameEntry()
	{
		LoseWithScore(59);
		Play("back");
		Assert.False(Shown("Btn_Accept"));
		Assert.Equal(-9000.45f, Y("Btn_Home"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScoreCount"));
	}

	[Fact]
	public void LocalTableKeepsTheBestTenBestFirst()
	{
		// Ten stored entries score 55 up to 100, since 55 + 5 × 9 = 100. The new 57 beats only
		// P0's 55, so P0 drops out, P1 with 60 moves to ninth and the new entry becomes tenth.
		PlayerPrefs.SetInt("HighScoreCount", 10);
		for (int i = 0; i < 10; i++)
			PlayerPrefs.SetString("HighScoreIndex" + i, "P" + i + " " + (55 + 5 * i) + " 0");
		LoseWithScore(57);
		Play("tap Btn_Accept");

		Load("Leaderboards");
		Assert.Equal("P9 100 ", TextOf("HighScore1"));
		Assert.Equal("P1 60 ", TextOf("HighScore9"));
		Assert.Equal("AAAAA 57 ", TextOf("HighScore10"));
	}

	[Fact]
	public void AcceptedScoreIsPostedOnline()
	{
		LoseWithScore(59);
		Play("tap Btn_Accept");
		// After the accepted score is posted, the status starts with '2' and the score leads the
		// weekly list.
		Assert.Equal('2', NetworkManager.GetInstance().GetStatus()[0]);
		Assert.Equal("AAAAA 59", HighScore.Instance.GetWeeklyScore()[0]);

		Load("Leaderboards");
		Play("tap Btn_Global");
		Assert.Equal("AAAAA 59", TextOf("HighScore1"));
	}

	[Fact]
	public void OfflineScoreIsQueuedAndPostedOnceConnected()
	{
		Play("network off");
		LoseWithScore(59);
		Play("tap Btn_Accept");
		// While offline the score is queued instead, with a count of 1 and the first entry under
		// ID1.
		Assert.Equal(1, PlayerPrefs.GetInt("HighScoreNotSentCnt"));
		Assert.Equal("AAAAA 59", PlayerPrefs.GetString("HighScoreNotSentID1"));

		Play("network on");
		Load("Leaderboards");
		// Once the network is back, a short wait on the leaderboard is enough for the queue to be
		// sent and emptied.
		Play("wait 0.1", "tap Btn_Global");
		Assert.Equal("AAAAA 59", TextOf("HighScore1"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScoreNotSentCnt"));

		// A post whose login is refused goes back into the queue, and the queue goes on.
		Play("network off");
		HighScore.Instance.AddGlobal("BBBBB", 70);
		Play("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("HighScoreNotSentCnt"));
		Play("network on", "wait 0.1", "tap Btn_Global");
		Assert.Equal("BBBBB 70", TextOf("HighScore1"));
		Assert.Equal(0, PlayerPrefs.GetInt("HighScoreNotSentCnt"));
	}

	[Fact]
	public void FrameRateAndScorePlacementAreShown()
	{
		Load("ArcadeScene");
		Play("wait 1.1");
		GUIText fps = GameObject.Find("FPS").GetComponent<GUIText>();
		// The fixed 1/60 s step gives exactly 60 frames a second, which is shown in green.
		Assert.Equal("60.00 FPS", fps.text);
		Assert.Equal(Color.green, fps.material.color);
		Vector3 score = GameObject.Find("UI Score").transform.position;
		// Compared to three and two decimal places, because the placement is a computed float.
		Assert.Equal(-1.25f, score.x, 3);
		Assert.Equal(-8999.1875f, score.y, 2);
	}

	[Fact]
	public void DrmLogsOutOnceAndStaysAcrossLevels()
	{
		// With safeLogout off, the splash screen logs out the player who logged in before it.
		DRM.safeLogout = false;
		NetworkManager.GetInstance().Login("player");
		Load("SplashScreen");
		Assert.Equal('0', NetworkManager.GetInstance().GetStatus()[0]);

		NetworkManager.GetInstance().Login("player");
		// After 3 s the menu is loaded, the DRM object is still there, and the second login stays
		// in place.
		Play("wait 3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("DRM"));
		Assert.Equal('2', NetworkManager.GetInstance().GetStatus()[0]);
	}
}
