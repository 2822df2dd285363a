/*
 * Keeps the player's achievements in PlayerPrefs as flags set to 1 and shows them in two scenes.
 * In the Achievements scene, Update polls UI button events and the Escape key each frame, then
 * redraws the current page of four titles, descriptions and unlock markers; the page buttons move
 * m_page between 1 and 3. During play the public Check methods are the entry points. When a
 * threshold matches, SetAchievements stores the flag and, in ArcadeScene, fills the pop-up labels;
 * it then shows a full or half background with a sound and starts a coroutine that hides it two
 * seconds later. The flag names written in SetAchievements must match the ones read by the page
 * and by the checks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class AchievementScript	: MonoBehaviour {
	private const int PAGE_1 = 1;
	private const int PAGE_2 = 2;
	private const int PAGE_3 = 3;
	/// <summary>
	/// Vertical position of the UI camera, read once in Init.
	/// </summary>
	private float m_cameraPosition;
	private GameObject uiCamera;
	private float m_sensitivity = 0.007f;
	private string m_font;
	/// <summary>
	/// Page shown in the Achievements scene, one of PAGE_1 to PAGE_3. Awake sets it to PAGE_1, and
	/// after that only the page buttons change it.
	/// </summary>
	private int m_page;
	/// <summary>
	/// Counts the hide coroutines started so far, so that each coroutine can tell whether a newer
	/// pop-up has replaced its own.
	/// </summary>
	private int m_popUpCount;
	/// <summary>
	/// Each member is handled by one case of SetAchievements, which maps it to a PlayerPrefs key
	/// such as "Novice Knifeman".
	/// </summary>
	private enum Achievements
	{
		NoviceKnifeMan,
		PerfectKnifeMan,
		UltimateKnifeMan,
		LordOfKnives,
		PinkySlasher,
		ThumbSlasher,
		IndexSlasher,
		KillMeSoftly,
		DeadlyCalligrapher,
		SketchKiller,
		FastFinger
	}
	
	void Awake()
	{
		// Init runs before the first Update, so the camera is looked up in time. It throws if no
		// active object is named "UI Camera".
		Init ();
		m_page = PAGE_1;
	}

	void Update () 
	{
		HandleGestureEvent ();
		HandleButtonEvent();
		HandleNativeButton ();
		// Redrawing every frame keeps the labels and unlock markers in step with PlayerPrefs and
		// the language. Outside the Achievements scene DrawLabels returns at once.
		DrawLabels (m_page);
	}

	private void Init()
	{
		uiCamera = GameObject.Find ("UI Camera");
		m_cameraPosition = uiCamera.transform.position.y;
	}

	private void ClearPopUp() 
	{
		SetPopUpValue(" ", " "); 
	}

	private void HandleGestureEvent()
	{
	}
	
	private void HandleButtonEvent()
	{
		if ( Application.loadedLevelName != "Achievements" ) {
			return;
		}
		// getEvent gives null when no event is pending, and then nothing happens this frame.
		// Otherwise the first parameter is read as the name of the control that fired.
		UIEvent uiEvent = UIManager.GetInstance().getEvent();
		if (uiEvent != null) {
			object[] data = uiEvent.param;
			switch( data[0].ToString() )
			{
			case "Btn_Back_Achievements":
				Application.LoadLevel("MainMenu");
				break;
			// Page_Down moves one page forward and stops at page 3, e.g. 2 goes to 3 and 3 redraws
			// 3. Page_Up mirrors this and stops at page 1. The DrawLabels call here draws the new
			// page at once, and the same frame's Update draws it again from m_page.
			case "Page_Down":
				if( m_page == PAGE_1 ) {
					DrawLabels(PAGE_2);	
					m_page = PAGE_2;
				}
				else if( m_page == PAGE_2 ) {
					DrawLabels(PAGE_3);
					m_page = PAGE_3;
				}
				else if( m_page == PAGE_3 ) {
					DrawLabels(PAGE_3);
					m_page = PAGE_3;
				}
				break;
			case "Page_Up":
				if( m_page == PAGE_1 ) {
					DrawLabels(PAGE_1);
					m_page = PAGE_1;
				}
				else if( m_page == PAGE_2 ) {
					DrawLabels(PAGE_1);	
					m_page = PAGE_1;
				}
				else if( m_page == PAGE_3 ) {
					DrawLabels(PAGE_2);	
					m_page = PAGE_2;
				}
				break;
			}
		}
	}

	private void HandleNativeButton()
	{
		if ( Application.loadedLevelName != "Achievements" ) {
			return;
		}
		// Escape leaves for the main menu, the same as the back button.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
	}
	
	private void SetLabelValue(int nlocalizedText, string objText)
	{
	}

	/// <summary>
	/// Looks up the control by its path in the UI manager's controls, then sets the font name,
	/// text, alignment and colour. If the control is not a UILabel, the cast gives null and the
	/// assignment throws.
	/// </summary>
	private void SetUILabels(string p_dir, string p_fonts, string p_value, TextAnchor p_alignment, Color p_fontColor)
	{
		( Game.GetUIManager().controls[p_dir] as UILabel).font = p_fonts;
		( Game.GetUIManager().controls[p_dir] as UILabel).Value = p_value; 
		( Game.GetUIManager().controls[p_dir] as UILabel).alignment = p_alignment;
		( Game.GetUIManager().controls[p_dir] as UILabel).fontColor = p_fontColor;
	}

	private void SetPopUpValue(string strlocalizedText, string p_dir)
	{
		// Pop-up labels are only written in the arcade scene. In any other scene the call does
		// nothing, and that includes the clearing done by ClearPopUp.
		if ( Application.loadedLevelName != "ArcadeScene" ) {
			return;
		}
		Color tmpColor = Color.blue;
		string tmpFon = "Freeroad_24";
		// lbl_popup is the blue title line. Its font depends on the language: Freeroad_24 for EN,
		// ARIALUNI23 for ZH_CN, ARIALUNI18 for every other language.
		if( p_dir == "lbl_popup" ) {
			p_dir = "UI Group Pop Up/lbl_popup_uil";
			tmpColor = Color.blue;
			if( Game.GetLocalizationManager().GetLanguage() == "EN" ) {
				tmpFon = "Freeroad_24";
			}
			else if( Game.GetLocalizationManager().GetLanguage() == "ZH_CN" )
			{
				tmpFon = "ARIALUNI23";
			}
			else
			{
				tmpFon = "ARIALUNI18";
			}

		}
		else if( p_dir == "lbl_popup2" ) {
			p_dir = "UI Group Pop Up/lbl_popup2_uil";
			tmpColor = Color.black;

			if( Game.GetLocalizationManager().GetLanguage() == "EN" ) {
				tmpFon = "Freeroad_24";
			}
			else
			{
				tmpFon = "ARIALUNI14";
			}
		}
		else {
			SetUILabels("UI Group Pop Up/lbl_popup_uil", tmpFon, strlocalizedText, TextAnchor.MiddleCenter, tmpColor);
			SetUILabels("UI Group Pop Up/lbl_popup2_uil", tmpFon, strlocalizedText, TextAnchor.MiddleCenter, tmpColor);
			return;
		}
		SetUILabels(p_dir, tmpFon, strlocalizedText, TextAnchor.MiddleCenter, tmpColor);

	}

	private void DrawLabels(int page)
	{
		if ( Application.loadedLevelName != "Achievements" ) {
			return;
		}
		// Every slot starts as a single space. A page with fewer entries, or an unknown page
		// number, therefore leaves the remaining labels blank.
		string ach1 = " ";
		string ach2 = " ";
		string ach3 = " ";
		string ach4 = " ";
		
		string ach1_dsc = " ";
		string ach2_dsc = " ";
		string ach3_dsc = " ";
		string ach4_dsc = " ";

		switch (page) {

		case PAGE_1:
			ach1 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_NOVICE);
			ach2 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_PERFECT);
			ach3 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_ULTIMATE);
			ach4 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_PINKY);
			
			// Descriptions sit 10 indices after titles, e.g. TXT_ACH_NOVICE pairs with TXT_UNLOCK1.
			ach1_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK1);
			ach2_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK2);
			ach3_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK3);
			ach4_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK4);
			// Page_Up is hidden on the first page and Page_Down on the last, matching the clamping
			// in HandleButtonEvent.
			EnableRenderer("Page_Up", false);
			EnableRenderer("Page_Down", true);
			DrawAchievements(PAGE_1);
			break;
		case PAGE_2:
			ach1 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_THUMB);
			ach2 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_INDEX);
			ach3 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_KILLME);
			ach4 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_DEADLY);
			
			ach1_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK5);
			ach2_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK6);
			ach3_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK7);
			ach4_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK8);
			EnableRenderer("Page_Up", true);
			EnableRenderer("Page_Down", true);
			DrawAchievements(PAGE_2);
			break;
		case PAGE_3:
			ach1 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_SKETCH);
			ach2 = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_FAST);
			// The third entry on page 3 is fixed English text in every language, not a localized
			// string.
			ach3 = " Lord of Knives ";
			ach4 = " ";
			
			ach1_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK9);
			ach2_dsc = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK10);
			ach3_dsc = " Earn 100 points ";
			ach4_dsc = " ";
			EnableRenderer("Page_Up", true);
			EnableRenderer("Page_Down", false);
			DrawAchievements(PAGE_3);
			break;
		default:
			break;
		}
		// Title font: EN uses Freeroad_36 at widths of 1024 or more and Freeroad_24 below that.
		// ZH_CN always uses ARIALUNI23. Other languages use ARIALUNI23 or ARIALUNI18 by the same
		// width test. For example, German on an 800-pixel-wide screen gets ARIALUNI18 titles and
		// ARIALUNI14 descriptions.
		string tmpFon = "Freeroad_36";
		if( Game.GetLocalizationManager().GetLanguage() == "EN" ){
			if(Screen.width >= 1024)
			{
				tmpFon = "Freeroad_36";
			}
			else
			{
				tmpFon = "Freeroad_24";
			}
		}
		else if (Game.GetLocalizationManager().GetLanguage() == "ZH_CN")
		{
			tmpFon = "ARIALUNI23";
		}
		else if( Screen.width >= 1024 ) {
			tmpFon = "ARIALUNI23";
		}
		else {
			tmpFon = "ARIALUNI18";
		}

		// The description font depends only on the language, not on screen width.
		string tmpFon2 = "Freeroad_18";
		if( Game.GetLocalizationManager().GetLanguage() == "EN" ){
			tmpFon2 = "Freeroad_18";
		}
		else
		{
			tmpFon2 = "ARIALUNI14";
		}

		SetUILabels("UI Group Labels/lbl_ach1_uiL", tmpFon, ach1, TextAnchor.MiddleCenter, Color.blue);
		SetUILabels("UI Group Labels/lbl_ach2_uiL", tmpFon, ach2, TextAnchor.MiddleCenter, Color.blue);
		SetUILabels("UI Group Labels/lbl_ach3_uiL", tmpFon, ach3, TextAnchor.MiddleCenter, Color.blue);
		SetUILabels("UI Group Labels/lbl_ach4_uiL", tmpFon, ach4, TextAnchor.MiddleCenter, Color.blue);

		SetUILabels("UI Group Labels/lbl_ach1_uiL_dsc", tmpFon2, ach1_dsc, TextAnchor.MiddleCenter, Color.black);
		SetUILabels("UI Group Labels/lbl_ach2_uiL_dsc", tmpFon2, ach2_dsc, TextAnchor.MiddleCenter, Color.black);
		SetUILabels("UI Group Labels/lbl_ach3_uiL_dsc", tmpFon2, ach3_dsc, TextAnchor.MiddleCenter, Color.black);
		SetUILabels("UI Group Labels/lbl_ach4_uiL_dsc", tmpFon2, ach4_dsc, TextAnchor.MiddleCenter, Color.black);
		
	}

	private void DrawDescription()
	{
	}

	private void DrawAchievements(int page)
	{
		if ( Application.loadedLevelName != "Achievements" ) {
			return;
		}
		// All four unlock markers are hidden first, so markers from the previous page do not stay
		// on. Each one is then shown only when its flag is 1. GetInt gives 0 for a key that was
		// never set, so achievements not yet earned stay hidden.
		EnableRenderer ("Unlock_Achievement_List_1", false);
		EnableRenderer ("Unlock_Achievement_List_2", false);
		EnableRenderer ("Unlock_Achievement_List_3", false);
		EnableRenderer ("Unlock_Achievement_List_4", false);
		switch (page) {
		case PAGE_1:
			if (PlayerPrefs.GetInt ("Novice Knifeman") == 1)
					EnableRenderer ("Unlock_Achievement_List_1", true);
			if (PlayerPrefs.GetInt ("Perfect Knifeman") == 1)
					EnableRenderer ("Unlock_Achievement_List_2", true);
			if (PlayerPrefs.GetInt ("Ultimate Knifeman") == 1)
					EnableRenderer ("Unlock_Achievement_List_3", true);
			if (PlayerPrefs.GetInt ("Pinky Slasher") == 1)
					EnableRenderer ("Unlock_Achievement_List_4", true);
			// Pages 1 and 2 fill all four slots, so the fourth slot's lock and icon are shown.
			// Page 3 has only three entries and hides them.
			EnableRenderer("Lock_Achievement_List_4", true);
			EnableRenderer ("Ic_Achievement_4", true);
			break;
		case PAGE_2:
			if (PlayerPrefs.GetInt ("Thumb Slasher") == 1)
					EnableRenderer ("Unlock_Achievement_List_1", true);
			if (PlayerPrefs.GetInt ("Index Slasher") == 1)
					EnableRenderer ("Unlock_Achievement_List_2", true);
			if (PlayerPrefs.GetInt ("Kill Me Softly") == 1)
					EnableRenderer ("Unlock_Achievement_List_3", true);
			if (PlayerPrefs.GetInt ("Deadly Calligrapher") == 1)
					EnableRenderer ("Unlock_Achievement_List_4", true);
			EnableRenderer("Lock_Achievement_List_4", true);
			EnableRenderer ("Ic_Achievement_4", true);
			break;
		case PAGE_3:
			if (PlayerPrefs.GetInt ("Sketch Killer") == 1)
					EnableRenderer ("Unlock_Achievement_List_1", true);
			if (PlayerPrefs.GetInt ("Fast Finger") == 1)
					EnableRenderer ("Unlock_Achievement_List_2", true);
			if (PlayerPrefs.GetInt ("Lord of Knives") == 1)
					EnableRenderer ("Unlock_Achievement_List_3", true);
			EnableRenderer ("Unlock_Achievement_List_4", false);
			EnableRenderer ("Lock_Achievement_List_4", false);
			EnableRenderer ("Ic_Achievement_4", false);

			break;
		}
	}

	/// <summary>
	/// Every case stores the flag as 1 and puts the title into the pop-up. Perfect, Ultimate, Lord
	/// of Knives, Kill Me Softly and Deadly Calligrapher also fill the second line and use the full
	/// background. The rest show only a title on the half background.
	/// </summary>
	private void SetAchievements(Achievements pAchievements)
	{
		switch (pAchievements) 
		{
		case Achievements.NoviceKnifeMan:
			PlayerPrefs.SetInt("Novice Knifeman", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_NOVICE), "lbl_popup");
			HalfAchievementWin();
			break;
		case Achievements.PerfectKnifeMan:
			PlayerPrefs.SetInt("Perfect Knifeman", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_PERFECT), "lbl_popup");
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK11), "lbl_popup2");
			ShowAchievementWin();
			break;
		case Achievements.UltimateKnifeMan:
			PlayerPrefs.SetInt("Ultimate Knifeman", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_ULTIMATE), "lbl_popup");
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK12), "lbl_popup2");
			ShowAchievementWin();
			break;
		case Achievements.LordOfKnives:
			PlayerPrefs.SetInt("Lord of Knives", 1);
			// The title here is fixed English text, matching page 3 of the list.
			SetPopUpValue(" Lord of Knives ", "lbl_popup");
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK13), "lbl_popup2");
			ShowAchievementWin();
			break;
		case Achievements.PinkySlasher:
			PlayerPrefs.SetInt("Pinky Slasher", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_PINKY), "lbl_popup");
			HalfAchievementWin();
			break;
		case Achievements.ThumbSlasher:
			PlayerPrefs.SetInt("Thumb Slasher", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_THUMB), "lbl_popup");
			HalfAchievementWin();
			break;
		case Achievements.IndexSlasher:
			PlayerPrefs.SetInt("Index Slasher", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_INDEX), "lbl_popup");
			HalfAchievementWin();
			break;
		case Achievements.KillMeSoftly:
			PlayerPrefs.SetInt("Kill Me Softly", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_KILLME), "lbl_popup");
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK14), "lbl_popup2");
			ShowAchievementWin();
			break;
		case Achievements.DeadlyCalligrapher:
			PlayerPrefs.SetInt("Deadly Calligrapher", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_DEADLY), "lbl_popup");
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_UNLOCK15), "lbl_popup2");
			ShowAchievementWin();
			break;
		case Achievements.SketchKiller:
			PlayerPrefs.SetInt("Sketch Killer", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_SKETCH), "lbl_popup");
			HalfAchievementWin();
			break;
		case Achievements.FastFinger:
			PlayerPrefs.SetInt("Fast Finger", 1);
			SetPopUpValue(Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.TXT_ACH_FAST), "lbl_popup");
			HalfAchievementWin();
			break;
		default:
			break;
		}

	}

	private void ShowAchievementWin() 
	{
		// GameObject.Find throws if no active BG_Achievements exists in the current scene. This
		// step does not depend on the scene check in SetPopUpValue.
		GameObject.Find("BG_Achievements").renderer.enabled = true;
		CoreScript.PlayAchieveSfx ();
		StartCoroutine(HideAchievementWin());
	}
	
	private void HalfAchievementWin()
	{
		GameObject.Find("BG_Achievements_Half").renderer.enabled = true;
		CoreScript.PlayAchieveSfx ();
		StartCoroutine(HideAchievementWin());
	}

	private IEnumerator HideAchievementWin()
	{
		// Both backgrounds are hidden two seconds after the last pop-up was shown, whichever one
		// was shown; an earlier pop-up's coroutine leaves a later one up.
		int popUp = ++m_popUpCount;
		// WaitForSeconds follows scaled time, so with timeScale at 0 the pop-up stays up.
		yield return new WaitForSeconds(2);
		if(popUp != m_popUpCount)
			yield break;
		ClearPopUp();
		GameObject.Find ("BG_Achievements").renderer.enabled = false;
		GameObject.Find ("BG_Achievements_Half").renderer.enabled = false;
	}

	/// <summary>
	/// GameObject.Find searches only active objects by name. An inactive or missing object, or one
	/// without a renderer, makes this throw.
	/// </summary>
	private static void EnableRenderer(string objectName, bool isEnabled) {
		GameObject.Find (objectName).renderer.enabled = isEnabled;

	}

	/// <summary>
	/// Each check uses exact equality, so it fires only if this is called while the score is
	/// exactly at the threshold. A score that jumps from 38 to 41 never unlocks Novice Knifeman.
	/// The != 1 guards make each unlock happen once.
	/// </summary>
	public void CheckAchievementsScores()
	{
		if (CoreScript.score == 40 && PlayerPrefs.GetInt("Novice Knifeman") != 1) {
			SetAchievements (Achievements.NoviceKnifeMan);
		}
		if (CoreScript.score == 60 && PlayerPrefs.GetInt("Perfect Knifeman") != 1) {
			SetAchievements (Achievements.PerfectKnifeMan);
		}
		if (CoreScript.score == 80 && PlayerPrefs.GetInt("Ultimate Knifeman") != 1) {
			SetAchievements (Achievements.UltimateKnifeMan);
		}
		if (CoreScript.score == 100 && PlayerPrefs.GetInt("Lord of Knives") != 1) {
			SetAchievements( Achievements.LordOfKnives);
		}
		// At score 30 the current weapon picks at most one of three achievements; "Pencil", for
		// example, unlocks Sketch Killer. Any other weapon unlocks none.
		if (CoreScript.score == 30 && PlayerPrefs.GetInt("Kill Me Softly") != 1 && CoreScript.currWeapon == "Cottonbud") {
			SetAchievements( Achievements.KillMeSoftly);
		}
		if (CoreScript.score == 30 && PlayerPrefs.GetInt("Deadly Calligrapher") != 1 && CoreScript.currWeapon == "Ballpen") {
			SetAchievements( Achievements.DeadlyCalligrapher);
		}
		if (CoreScript.score == 30 && PlayerPrefs.GetInt("Sketch Killer") != 1 && CoreScript.currWeapon == "Pencil") {
			SetAchievements( Achievements.SketchKiller );
		}
	}

	/// <summary>
	/// Fires when the stored counter is exactly 10. It reads no unlocked flag, so every call made
	/// while the counter equals 10 sets the flag and shows the pop-up.
	/// </summary>
	public void CheckPinkyAchievement() {
		if (PlayerPrefs.GetInt ("Pinky Score") == 10) {
			SetAchievements( Achievements.PinkySlasher);
		}
	}

	public void CheckIndexAchievement() {
		if (PlayerPrefs.GetInt ("Index Score") == 10) {
			SetAchievements( Achievements.IndexSlasher);
		}
	}
	
	public void CheckThumbAchievement() {
		if (PlayerPrefs.GetInt ("Thumb Score") == 10) {
			SetAchievements( Achievements.ThumbSlasher);
		}
	}

	public void SetSpamAchievements()
	{
		// Unlocks Fast Finger unless its flag is already 1.
		if (PlayerPrefs.GetInt ("Fast Finger") != 1) {
			SetAchievements( Achievements.FastFinger);
		}
	}
}
