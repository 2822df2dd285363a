/*
 * Runs the main menu scene: each frame it takes one UI event from the UI manager, plays a click
 * sound, and then loads a scene, opens an external page, or shows or hides a dialog by switching
 * the renderers of scene objects found by name. Every dialog hides the main menu buttons while it
 * is open and writes the single m_isPopUpDialog flag, and the Escape handler reads that flag to
 * choose between closing all dialogs and opening the exit dialog. Mute settings and launch
 * counters live in PlayerPrefs and are read at startup to decide whether a rate or featured-app
 * dialog opens. Dialog texts are kept in message fields that TextLabels copies onto UI labels
 * every frame.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// These values serve both as scene object names for GameObject.Find and as the names that
	/// arrive in param[0] of UI events, so each must match its scene object exactly, spelling
	/// included.
	/// </summary>
	private const string m_btnPlay = "Btn_Play";
	private const string m_btnWeapons = "Btn_Weapons";
	private const string m_btnOptions = "Btn_Options";
	private const string m_btnSendFeedback = "Btn_SendFeedback";
	private const string m_btnMoreGames = "Btn_MoreGames";
	private const string m_btnExit = "Btn_Exit";
	private const string m_btnAchievements = "Btn_Achievements";
	private const string m_btnLeaderboards = "Btn_Leaderboards";
	
	private const string m_bgOptions = "Bg_Options";
	private const string m_btnOptionsClose = "Btn_Options_Close";
	private const string m_btnTutorial = "Btn_Tutorial";
	private const string m_icBgm = "Ic_Bgm";
	private const string m_icMusic = "Ic_Music";
	private const string m_btnOptionBgmToggle = "Btn_Options_BGM_Toggle";
	private const string m_btnOptionMusicToggle = "Btn_Options_Music_Toggle";
	
	private const string m_bgSendFeedback = "Bg_SendFeedback";
	private const string m_btnSendFeedbackNo = "Btn_SendFeedback_No";
	private const string m_btnSendFeedbackYes = "Btn_SendFeedback_Yes";
	private const string m_labelSendFeedback = "Label_SendFeedback";
	
	private const string m_bgMoreApps = "Bg_MoreApps";
	private const string m_btnMoreAppsNo = "Btn_MoreApps_No";
	private const string m_btnMoreAppsYes = "Btn_MoreApps_Yes";
	
	private const string m_bgRateApp = "Bg_RateApp";
	private const string m_btnRateAppNo = "Btn_RateApp_No";
	private const string m_btnRateAppYes = "Btn_RateApp_Yes";
	private const string m_btnRateAppLater = "Btn_RateApp_Later";
		
	private const string m_bgExit = "Bg_Exit";
	private const string m_btnExitNo = "Btn_Exit_No";
	private const string m_btnExitYes = "Btn_Exit_Yes";
	
	private const string m_bgWeapons = "Bg_Weapons";
	private const string m_btnWeaponsClose = "Btn_Wapons_Close";
	
	/// <summary>
	/// Each weapon except the big knife has an unlocked box, a locked box and an image;
	/// ShowItemsDialog shows one of the two boxes depending on a PlayerPrefs flag.
	/// </summary>
	private const string m_boxWpnBigKnife = "Box_Weapon_BigKnife";	
	private const string m_imgWpnBigKnife = "Box_Weapon_BigKnife_Image";
	
	private const string m_boxWpnCottonBud = "Box_Weapon_CottonBud";
	private const string m_boxWpnCottonBudLock = "Box_Weapon_CottonBud_Locked";
	private const string m_imgWpnCottonBud = "Box_Weapon_CottonBud_Image";
	
	private const string m_boxWpnBallpen = "Box_Weapon_Ballpen";
	private const string m_boxWpnBallpenLock = "Box_Weapon_Ballpen_Locked";
	private const string m_imgWpnBallpen = "Box_Weapon_Ballpen_Image";

	private const string m_boxWpnBalisong = "Box_Weapon_Balisong";
	private const string m_boxWpnBalisongLock = "Box_Weapon_Balisong_Locked";
	private const string m_imgWpnBalisong = "Box_Weapon_Balisong_Image";
	
	private const string m_boxWpnPencil = "Box_Weapon_Pencil";
	private const string m_boxWpnPencilLock = "Box_Weapon_Pencil_Locked";
	private const string m_imgWpnPencil = "Box_Weapon_Pencil_Image";
	
	private const string m_boxWpnToothpick = "Box_Weapon_Toothpick";
	private const string m_boxWpnToothpickLock = "Box_Weapon_Toothpick_Locked";
	private const string m_imgWpnToothpick = "Box_Weapon_Toothpick_Image";
	
	/// <summary>
	/// The featured-app dialog has no entry here and is shown and hidden only through
	/// ShowFeaturedAppDialog.
	/// </summary>
	public enum DialogType{
		OPTION_DIALOG,
		EXIT_DIALOG,
		FEEDBACK_DIALOG,
		ITEMS_DIALOG,
		MORE_APPS_DIALOG,
		RATE_APP_DIALOG
	}
		
	public AudioClip gameButtonClip;
	/// <summary>
	/// Swapped onto the two option toggle buttons by SetButtonTexture; m_mute is used when the
	/// saved flag is 1 and m_unMute for any other value.
	/// </summary>
	public Texture2D m_unMute;
	public Texture2D m_mute;
		
	private AudioSource m_gameButtonSource;
		
	private string m_font;
	/// <summary>
	/// One shared flag for all dialogs, set by whichever Show method ran last, so hiding any dialog
	/// clears it even if another one is still visible.
	/// </summary>
	private bool m_isPopUpDialog;
	
	/// <summary>
	/// Keys into the UI manager's controls collection; the matching m_msg field holds the text
	/// TextLabels writes to that label, and it is " " while the dialog is hidden.
	/// </summary>
	private string m_labelSendFeedbackDir = "UI Group SendFeedback/Label_SendFeedback";
	private string m_msgSendFeedback = " ";
	
	private string m_labelMoreAppsDir = "UI Group MoreApps/Label_MoreApps";
	private string m_msgMoreApps = " ";
	
	private string m_labelExitDir = "UI Group Exit/Label_Exit";
	private string m_msgExit = " ";
	
	private string m_labelRateAppDir = "UI Group RateApp/Label_RateApp";
	private string m_msgRateApp = " ";
	
	void Start ()
	{
		// Init runs first because it may open the rate or featured dialog and sets up the click
		// sound that HandleButtonEvents plays.
		Init ();
		
		AdManager am = NetworkManager.GetInstance().GetAdManager();
		am.DisplayAds();	
		am.ChangeAdsPos(80);
	}
	// Update is called once per frame
	void Update ()
	{
		// Polled every frame: at most one UI event is handled per call, then the Escape key is
		// checked, then every label is rewritten from the current message fields.
		HandleButtonEvents ();
		HandleNativeButton ();
		TextLabels();
	}

	//-----Initial sets-------//
	private void Init ()
	{
		// Both counters run before the AudioSource exists, so the rate dialog and the featured
		// dialog can open on the same launch, each hiding the main buttons.
		RateAppCounter ();
		RunCounter ();
		
		m_gameButtonSource = gameObject.AddComponent<AudioSource> ();

		m_gameButtonSource.clip = gameButtonClip;
		m_gameButtonSource.volume = 0.2f;
		// A pan level of 0 makes the click sound fully 2D, so it plays at the same volume wherever
		// the listener is.
		m_gameButtonSource.panLevel = 0f;
		m_gameButtonSource.playOnAwake = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first launch music starts
		// unmuted and both toggles show the unmuted texture.
		PlayMusic (PlayerPrefs.GetInt ("isMusicMute"));
		
		// Cleared on each menu start and set to 1 only by the Tutorial button, so the Tutorial
		// scene can tell whether it was opened from here or from Play.
		PlayerPrefs.SetInt("TutorialFromMM",0);
		ToggleBGMButton ();
		ToggleMusicButton ();
	}
	
	//-----Quits the game-------//
	private void QuitGame ()
	{
		// Logging out happens before Application.Quit, which does nothing in the editor, so the
		// logout still runs there.
		NetworkManager.GetInstance().Logout();

		Application.Quit ();
	}
	
	//-----Counts for the Featured App pop up to ask user to try other game-------//
	private void RunCounter ()
	{
		// Acts only on exactly 3 and then stores 4, so the featured dialog appears once: a stored
		// 3 opens it and writes 4, and on the next launch 4 no longer matches. This class writes
		// the key nowhere else.
		if (PlayerPrefs.GetInt ("runCounter") == 3) {
			ShowFeaturedAppDialog (true);
			PlayerPrefs.SetInt ("runCounter", (PlayerPrefs.GetInt ("runCounter", 0) + 1));
		}
	}
	
	//-----Counts for the Rate the App pop up-------//
	private void RateAppCounter ()
	{
		// Only a stored 5 opens the dialog; the second test always holds when the first does. The
		// buttons set the key to 0 for Later or 200 for Yes and No, and 200 never matches again.
		if (PlayerPrefs.GetInt ("rateAppCounter") == 5
            && PlayerPrefs.GetInt ("rateAppCounter") < 100) {
			ShowDialog (DialogType.RATE_APP_DIALOG);
		}
	}
	
	//-----Sets Background Music Button-------//
	private void ToggleBGMButton ()
	{
		// Only refreshes the button texture from the saved flag; callers must write the flag
		// first, as the toggle handler does.
		SetButtonTexture (m_btnOptionBgmToggle, PlayerPrefs.GetInt ("isBGMMute"));
	}
	//-----Sets Music Button-------//
	private void ToggleMusicButton ()
	{
		SetButtonTexture (m_btnOptionMusicToggle, PlayerPrefs.GetInt ("isMusicMute"));
	}
	
	//-----Shows finalized dialog-------//
	private void ShowDialog (DialogType pDialogType)
	{
		// Maps each dialog type to its Show method with true; values outside the enum fall through
		// to default and do nothing.
		switch (pDialogType) {
		case DialogType.EXIT_DIALOG:
			ShowExitDialog (true);
			break;
				
		case DialogType.OPTION_DIALOG:
			ShowOptionsDialog (true);
				break;

		case DialogType.FEEDBACK_DIALOG:
			ShowFeedbackDialog (true);
			
			break;

		case DialogType.ITEMS_DIALOG:
			ShowItemsDialog (true);
			
			break;
		case DialogType.MORE_APPS_DIALOG:
			ShowMoreAppsDialog (true);
			
			break;
		case DialogType.RATE_APP_DIALOG:
			ShowRateAppDialog (true);
			
			break;
		default:
			break;
		};
	}
	
	//-----Hides finalized dialog-------//
	private void HideDialog (DialogType pDialogType)
	{
		// The mirror of ShowDialog: each type calls the same Show method with false, which brings
		// the main buttons back and clears m_isPopUpDialog.
		switch (pDialogType) {
		case DialogType.EXIT_DIALOG:
			ShowExitDialog (false);
			
			break;
				
		case DialogType.OPTION_DIALOG:
			ShowOptionsDialog (false);
				break;
				
		case DialogType.FEEDBACK_DIALOG:
			ShowFeedbackDialog (false);
			break;
						
		case DialogType.ITEMS_DIALOG:
			ShowItemsDialog (false);
			
			break;
		case DialogType.MORE_APPS_DIALOG:
			ShowMoreAppsDialog (false);
			
			break;
		case DialogType.RATE_APP_DIALOG:
			ShowRateAppDialog (false);
			
			break;

		default:
			break;
		};
	}
	
	private void ShowEmailComposer ()
	{
		EtceteraAndroid.showEmailComposer ("support@publisher.example", "User Feedback: Finger Vs Knife", string.Empty, true);
	}
	
	private void MoreAppsFeatured ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.games.puzzle.matchstickpuzzles&hl=en");
	}
	
	private void MoreApps ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	private void RateApp ()
	{
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.example.games.chainsawslicer");
	}
	
	//-----Handles buttion events, events and the funtion it will call-------//
	private void HandleButtonEvents ()
	{
		UIEvent currentEvent = UIManager.GetInstance ().getEvent ();
	
		if (null != currentEvent) {
			object[] param = currentEvent.param;
				
			// The sound plays for every event, including names that match no case below, and only
			// when isBGMMute is 0.
			PlayButtonSound ();
				
			// param[0] holds the pressed control's name, matched against the constants above. The
			// lookup assumes param is not empty; an empty one throws here.
			switch (param [0].ToString ()) {
					
			case m_btnPlay: // Play Button Handler
				// A missing isFirstRun key reads as 0, so a player with no saved value is sent to
				// the tutorial first.
				if(PlayerPrefs.GetInt("isFirstRun") == 0){
					Application.LoadLevel ("Tutorial");
				} else {

					Application.LoadLevel ("ArcadeScene");
				}
				break;
				
			case m_btnOptions: // Main Options Handler
				ShowDialog (DialogType.OPTION_DIALOG);
				break;
				
			case m_btnOptionsClose: // Close Option Handler
				HideDialog (DialogType.OPTION_DIALOG);
				break;
					
			case m_btnOptionBgmToggle: // Background Music Option Handler
				// Flips between 0 and 1; any other stored value counts as unmuted and becomes 1.
				PlayerPrefs.SetInt ("isBGMMute", ((PlayerPrefs.GetInt ("isBGMMute") == 0) ? 1 : 0));
				ToggleBGMButton ();
				break;
				
			case m_btnOptionMusicToggle: // Music Option Handler
				PlayerPrefs.SetInt ("isMusicMute", ((PlayerPrefs.GetInt ("isMusicMute") == 0) ? 1 : 0));
				// The music flag is applied to the AudioSource right away, then the button texture
				// follows the new value.
				PlayMusic (PlayerPrefs.GetInt ("isMusicMute"));					
				ToggleMusicButton ();
				break;
				
			case m_btnSendFeedback: // Send Feedback Handler
				ShowDialog (DialogType.FEEDBACK_DIALOG);
				break;
					
			case m_btnSendFeedbackNo: // Send Feedback No Handler
				HideDialog (DialogType.FEEDBACK_DIALOG);
				break;
					
			case m_btnSendFeedbackYes: // Send Feedback Yes Handler
				ShowEmailComposer ();
				break;
				
			case m_btnMoreGames: // More Apps Handler
				ShowDialog (DialogType.MORE_APPS_DIALOG);
				break;
					
			case m_btnMoreAppsNo: // More Apps No Handler
				HideDialog (DialogType.MORE_APPS_DIALOG);
				// The featured dialog reuses the More Apps background and No button, and
				// HideDialog for More Apps leaves FeaturedYes alone, so it is hidden here as well.
				EnableRenderer ("FeaturedYes", false);
				break;
				
			case m_btnMoreAppsYes:	// More Apps Yes Handler
				HideDialog (DialogType.MORE_APPS_DIALOG);
				MoreApps ();
				break;
				
			case "FeaturedYes": // More Apps for Featured Yes Handler
				// Hiding the featured dialog also hides the shared More Apps background and No
				// button.
				ShowFeaturedAppDialog (false);
				MoreAppsFeatured ();
				break;
				
			case m_btnRateAppLater: // Rate App Later Handler
				// Resetting to 0 means the dialog comes back only when the counter reaches 5
				// again; this class never adds to it.
				PlayerPrefs.SetInt ("rateAppCounter", 0);
				HideDialog (DialogType.RATE_APP_DIALOG);
				break;
					
			case m_btnRateAppNo: // Rate App No Handler
				// 200 is past both the equals-5 test and the below-100 test, so RateAppCounter
				// will not open the dialog again.
				PlayerPrefs.SetInt ("rateAppCounter", 200);
				HideDialog (DialogType.RATE_APP_DIALOG);
				break;
				
			case m_btnRateAppYes: // Rate App Yes Handler
				PlayerPrefs.SetInt ("rateAppCounter", 200);
				HideDialog (DialogType.RATE_APP_DIALOG);
				RateApp ();
				break;
				
			case m_btnExitNo: // Exit Game No Handler
				HideDialog (DialogType.EXIT_DIALOG);
				break;
					
			case m_btnExitYes: //Exit Game Yes Handler
				QuitGame ();
				break;
				
			case m_btnExit: // Exit Game Handler
				ShowDialog (DialogType.EXIT_DIALOG);
				break;
				
			case m_btnWeapons:	// Weapons Handler
				ShowDialog (DialogType.ITEMS_DIALOG);
				break;
				
			case m_btnWeaponsClose: // Close Weapon Handler
				HideDialog (DialogType.ITEMS_DIALOG);
				break;

			case m_btnTutorial:	// Tutorial Handler
				PlayerPrefs.SetInt("TutorialFromMM",1);
				Application.LoadLevel ("Tutorial");
				break;
				
			case m_btnAchievements: // Achevements Handler
				Application.LoadLevel ("Achievements");
				break;
					
			case m_btnLeaderboards: // Leaderboard Handler
				Application.LoadLevel ("Leaderboards");
				break;
					
			default:
				break;
					
			}//bottom of switch statement
				
		}//Bottom of if (null != currentEvent)
	}
	
	//-----Hides and shows objects-------//
	private void EnableRenderer (string objectName, bool isEnabled)
	{
		// GameObject.Find returns null for a name missing from the scene, and then this line
		// throws, so every constant passed here must name an active object that has a renderer.
		GameObject.Find (objectName).renderer.enabled = isEnabled;
	}
	
	//-----Handles escape button native to Android-------//
	private void HandleNativeButton ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// With a dialog open, Escape hides every dialog, including those that were not open;
			// hiding an unopened dialog only disables its parts and re-enables the main buttons.
			if (m_isPopUpDialog) {
				ShowFeedbackDialog (false);
				ShowOptionsDialog (false);
				ShowExitDialog (false);
				ShowItemsDialog (false);
				ShowMoreAppsDialog (false);
				ShowFeaturedAppDialog (false);
				// This test must come before ShowRateAppDialog(false) disables that renderer; it
				// makes Escape on an open rate dialog count as No and store 200.
				if (GameObject.Find (m_bgRateApp).renderer.enabled) {
					PlayerPrefs.SetInt ("rateAppCounter", 200);
				}
				ShowRateAppDialog (false);
			} else {
				// With no dialog open, Escape opens the exit dialog instead of quitting straight
				// away.
				ShowExitDialog (true);
			}
		}
	}
	
	//-----Handles objects to be show and hide-------//
	private void ShowFeedbackDialog (bool isGoingToShow)
	{
		// While the dialog is open, every main menu button is hidden; false reverses this.
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		EnableRenderer (m_bgSendFeedback, isGoingToShow);
		EnableRenderer (m_btnSendFeedbackNo, isGoingToShow);
		EnableRenderer (m_btnSendFeedbackYes, isGoingToShow);
		
		if(isGoingToShow){
			// The text is fetched only on show; TextLabels writes it to the label every frame, and
			// " " on hide leaves the label showing nothing.
			m_msgSendFeedback = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.MSG_FEEDBACK);
		} else {
			m_msgSendFeedback = " ";
		}
		
		m_isPopUpDialog = isGoingToShow;
	}
	
	//-----Handles objects to be show and hide-------//
	private void ShowMoreAppsDialog (bool isGoingToShow)
	{
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		EnableRenderer (m_bgMoreApps, isGoingToShow);
		EnableRenderer (m_btnMoreAppsNo, isGoingToShow);
		EnableRenderer (m_btnMoreAppsYes, isGoingToShow);
		
		if(isGoingToShow){
			m_msgMoreApps = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.MSG_FREE_APP);
		} else {
			m_msgMoreApps = " ";
		}
		
		m_isPopUpDialog = isGoingToShow;
	}
	
	//-----Handles objects to be show and hide-------//
	private void ShowFeaturedAppDialog (bool isGoingToShow)
	{
		// Uses the same background and No button as the More Apps dialog, with FeaturedYes in
		// place of the normal Yes button, so its Yes leads to the featured store page instead of
		// the store listing.
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		EnableRenderer (m_bgMoreApps, isGoingToShow);
		EnableRenderer (m_btnMoreAppsNo, isGoingToShow);
		EnableRenderer ("FeaturedYes", isGoingToShow);
		
		if(isGoingToShow){
			m_msgMoreApps = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.MSG_FREE_APP);
		} else {
			m_msgMoreApps = " ";
		}
		
		m_isPopUpDialog = isGoingToShow;
	}
	
	//-----Handles objects to be show and hide-------//
	private void ShowRateAppDialog (bool isGoingToShow)
	{
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		// Unlike the other dialogs, this one has a third button, Later, which only resets the
		// counter instead of stopping the dialog for good.
		EnableRenderer (m_bgRateApp, isGoingToShow);
		EnableRenderer (m_btnRateAppNo, isGoingToShow);
		EnableRenderer (m_btnRateAppYes, isGoingToShow);
		EnableRenderer (m_btnRateAppLater, isGoingToShow);
		
		if(isGoingToShow){
			m_msgRateApp = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.MSG_RATE_APP);
		} else {
			m_msgRateApp = " ";
		}
		
		m_isPopUpDialog = isGoingToShow;
	}

	//-----Handles objects to be show and hide-------//
	private void ShowOptionsDialog (bool isGoingToShow)
	{
		// All main buttons are hidden here except m_btnOptions, whose renderer this method leaves
		// unchanged.
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		EnableRenderer (m_bgOptions, isGoingToShow);
		EnableRenderer (m_btnOptionsClose, isGoingToShow);
		// The two toggle buttons shown here already carry the texture that Init set from the saved
		// flags.
		EnableRenderer (m_icBgm, isGoingToShow);
		EnableRenderer (m_icMusic, isGoingToShow);
		EnableRenderer (m_btnTutorial, isGoingToShow);
		EnableRenderer (m_btnOptionBgmToggle, isGoingToShow);
		EnableRenderer (m_btnOptionMusicToggle, isGoingToShow);
		m_isPopUpDialog = isGoingToShow;
	}
	
	//-----Handles objects to be show and hide-------//
	private void ShowExitDialog (bool isGoingToShow)
	{
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);
		
		EnableRenderer (m_bgExit, isGoingToShow);
		EnableRenderer (m_btnExitNo, isGoingToShow);
		EnableRenderer (m_btnExitYes, isGoingToShow);
		
		if(isGoingToShow){
			m_msgExit = " ";
		} else{
			m_msgExit = " ";
		}
		
		m_isPopUpDialog = isGoingToShow;
	}
		
	//-----Handles objects to be show and hide-------//
	private void ShowItemsDialog (bool isGoingToShow)
	{
		EnableRenderer (m_btnPlay, !isGoingToShow);
		EnableRenderer (m_btnOptions, !isGoingToShow);
		EnableRenderer (m_btnSendFeedback, !isGoingToShow);
		EnableRenderer (m_btnMoreGames, !isGoingToShow);
		EnableRenderer (m_btnWeapons, !isGoingToShow);
		EnableRenderer (m_btnExit, !isGoingToShow);
		EnableRenderer (m_btnAchievements, !isGoingToShow);
		EnableRenderer (m_btnLeaderboards, !isGoingToShow);

		EnableRenderer (m_bgWeapons, isGoingToShow);
		EnableRenderer (m_btnWeaponsClose, isGoingToShow);

		EnableRenderer (m_imgWpnBigKnife, isGoingToShow);
		EnableRenderer (m_imgWpnCottonBud, isGoingToShow);
		EnableRenderer (m_imgWpnBallpen, isGoingToShow);
		EnableRenderer (m_imgWpnBalisong, isGoingToShow);
		EnableRenderer (m_imgWpnPencil, isGoingToShow);
		EnableRenderer (m_imgWpnToothpick, isGoingToShow);

		// The big knife has no lock check and is always shown as available.
		EnableRenderer (m_boxWpnBigKnife, isGoingToShow);
		
		// Each weapon shows exactly one of its two boxes: the unlocked one when its achievement
		// key is 1, otherwise the locked one; a missing key reads as 0, so the weapon starts
		// locked.
		if (PlayerPrefs.GetInt ("Perfect Knifeman") == 1) {
			EnableRenderer (m_boxWpnCottonBud, isGoingToShow);
		} else {
			EnableRenderer (m_boxWpnCottonBudLock, isGoingToShow);
		}
		
		if (PlayerPrefs.GetInt ("Ultimate Knifeman") == 1) {
			EnableRenderer (m_boxWpnBallpen, isGoingToShow);
		} else {
			EnableRenderer (m_boxWpnBallpenLock, isGoingToShow);
		}

		if (PlayerPrefs.GetInt ("Lord of Knives") == 1) {
			EnableRenderer (m_boxWpnBalisong, isGoingToShow);
		} else {
			EnableRenderer (m_boxWpnBalisongLock, isGoingToShow);
		}
		
		if (PlayerPrefs.GetInt ("Kill Me Softly") == 1) {
			EnableRenderer (m_boxWpnPencil, isGoingToShow);
		} else {
			EnableRenderer (m_boxWpnPencilLock, isGoingToShow);
		}
		
		if (PlayerPrefs.GetInt ("Deadly Calligrapher") == 1) {
			EnableRenderer (m_boxWpnToothpick, isGoingToShow);
		} else {
			EnableRenderer (m_boxWpnToothpickLock, isGoingToShow);
		}

		// Closing reads the same flags, so it hides the same box it showed as long as the flags
		// have not changed in between.
		m_isPopUpDialog = isGoingToShow;
	}
	
	private void SetButtonTexture (string btn, int isMuteSaved)
	{
		// Only 1 selects the mute texture; any other value, 0 or a missing key included, selects
		// unmute. All three button states get the texture so it shows idle, pressed and on
		// display.
		if (isMuteSaved == 1) {
			GameObject.Find (btn).GetComponent<UIButton>().normalState = m_mute;
			GameObject.Find (btn).GetComponent<UIButton>().hitState = m_mute;
			GameObject.Find (btn).GetComponent<UIButton>().Display = m_mute;
		} else {
			GameObject.Find (btn).GetComponent<UIButton>().normalState = m_unMute;
			GameObject.Find (btn).GetComponent<UIButton>().hitState = m_unMute;
			GameObject.Find (btn).GetComponent<UIButton>().Display = m_unMute;
		}
	}
	
	private void TextLabels(){
		// The language is checked every frame: EN gets one size of this font, ZH_CN a larger one,
		// and every other language a smaller one, for the feedback label only.
		if(Game.GetLocalizationManager().GetLanguage() == "EN"){
			m_font = "ARIALUNI20";
		} else if(Game.GetLocalizationManager().GetLanguage() == "ZH_CN"){
			m_font = "ARIALUNI23";
		} else{
			m_font = "ARIALUNI18";
		}

		//Send Feedback
		GetUILabel(m_labelSendFeedbackDir).font = m_font;
		GetUILabel(m_labelSendFeedbackDir).Value = m_msgSendFeedback;
		GetUILabel(m_labelSendFeedbackDir).alignment = TextAnchor.MiddleCenter;
		GetUILabel(m_labelSendFeedbackDir).fontColor = Color.cyan;
		
		//More Apps
		if(Game.GetLocalizationManager().GetLanguage() == "EN"){
			// m_font is assigned again here, and the More Apps, Exit and Rate App labels all use
			// this second choice, not the first.
			m_font = "AlÇgre Sans_48";
		} else{
			m_font = "ARIALUNI23";
		} 
		
		GetUILabel(m_labelMoreAppsDir).font = m_font;
		GetUILabel(m_labelMoreAppsDir).Value = m_msgMoreApps;
		GetUILabel(m_labelMoreAppsDir).alignment = TextAnchor.LowerCenter;
		GetUILabel(m_labelMoreAppsDir).fontColor = Color.cyan;
		
		//Exit
		GetUILabel(m_labelExitDir).font = m_font;
		// The exit message is " " whether or not the dialog is open, so this label always shows
		// nothing.
		GetUILabel(m_labelExitDir).Value = m_msgExit;
		GetUILabel(m_labelExitDir).alignment = TextAnchor.LowerCenter;
		GetUILabel(m_labelExitDir).fontColor = Color.cyan;
		
		//Rate App
		GetUILabel(m_labelRateAppDir).font = m_font;
		GetUILabel(m_labelRateAppDir).Value = m_msgRateApp;
		GetUILabel(m_labelRateAppDir).alignment = TextAnchor.LowerCenter;
		GetUILabel(m_labelRateAppDir).fontColor = Color.cyan;
	}
	
	private UILabel GetUILabel(string p_dir){
		// The as cast gives null when the control is not a UILabel, and the property sets that
		// follow would then throw.
		return Game.GetUIManager().controls[p_dir] as UILabel;
	}
	
	private void PlayButtonSound ()
	{
		// The click sound is controlled by isBGMMute, while the music mute uses isMusicMute in
		// PlayMusic.
		if (PlayerPrefs.GetInt ("isBGMMute") == 0) {
			m_gameButtonSource.Play ();
		}
	}
	
	private void PlayMusic (int isMute)
	{
		// 0 unmutes and every other value mutes, so a missing isMusicMute key, read as 0, starts
		// with music playing.
		if (isMute == 0) {
			GetComponent<AudioSource>().mute = false;
		} else {
			GetComponent<AudioSource>().mute = true;
		}
	}
	
	private void DefaultHiScore ()
	{
		
	}
}
