/*
 * Runs one round of a stabbing game: each frame it handles UI buttons and Escape, then turns a
 * valid click into a weapon strike, a point and a wood-stab effect. Awake picks a random hand,
 * which in turn picks the background, and resets the static round state. References to other
 * components are stored in static fields so that the static entry points (misses, scores, blood,
 * sounds) can reach them; those calls rely on Awake having run first. Two misses in a row, with no
 * scoring click between them, end the round through GameOver. The game-over screen then shows
 * either the high-score name entry or the fail screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoreScript : MonoBehaviour
{
    /// <summary>
    /// HUDState selects what Escape does in HandleButtons: open the menu, go to the main menu, or
    /// skip name entry.
    /// </summary>
    public enum ScreenState { 
        Gameplay,
        Fail,
        NameInput
    };

    /// <summary>
    /// These are indices into bgTextures: 0 and 1 are used with the male hand, 2 and 3 with the
    /// female hand.
    /// </summary>
    private const int BG_CARPENTER = 0;
    private const int BG_GRAFFITTI = 1;
    private const int BG_TABLE = 2;
    private const int BG_KITCHEN = 3;

    public GameObject blood;
    public GameObject uiScore;
    public GameObject woodStab;

    /// <summary>
    /// CheckMiss increments this and each scoring click in CheckUserInput sets it back to 0, so it
    /// counts consecutive misses.
    /// </summary>
    public static int missCounter;
    public static bool isLose;
    public static string currWeapon;
    public static bool isMaleHand;
    private static int m_pinkyScore;
    private static int m_indexScore;
    private static int m_thumbScore;
    private static int m_spamScore;
    private static bool m_isCountingSpamScore;

    /// <summary>
    /// These statics are filled by Init, so static methods such as GameOver or CheckMiss will fail
    /// with a null reference if called before Awake.
    /// </summary>
    private static WeaponController weaponController;
    private static AnimationController animController;
    private static SoundManager soundManager;
    private static AchievementScript achievement;
    private static GameObject s_blood;
    private static GameObject s_woodStab;
    private string strObjHand;
    private string strTextureDir = "Textures/";
    private Transform weaponTransform;

    private Texture[] bgTextures = new Texture[4];

    static public ScreenState HUDState { get; set; }
    static private string m_strSpam;
    private bool isDropdownVisible;
    private bool m_gameStart;

    private void Awake()
    {
        Init();
    }

    private void Update()
    {
        HandleButtons();
        CheckUserInput();
    }

    /// <summary>
    /// m_gameStart is set on the first Update, so a pause before that does nothing. The menu is
    /// placed directly instead of tweened, and isDropdownVisible is set so the next toggle closes
    /// it.
    /// </summary>
    private void OnApplicationPause()
    {
        if (m_gameStart)
        {
            weaponController.PauseMotion();
            ShowDimMask(true);

            GameObject.Find("Bg_Pause_Menu").transform.position = new Vector3(1.4f, -8999.5f, 1);
            GameObject.Find("Btn_IGM_Home").transform.position = new Vector3(1.4f, -8999.25f, 0.7f);
            GameObject.Find("Btn_Reset").transform.position = new Vector3(1.4f, -8999.6f, 0.7f);
            GameObject.Find("Btn_Dropdown").transform.position = new Vector3(1.4f, -8999.9f, 0.7f);

            isDropdownVisible = true;
        }
    }

    public static int score = 0;

    static public void GameOver()
    {
        weaponController.PauseMotion();
        animController.HurtAnimation();
        isLose = true;
        PlayHandSfx();

        TextMesh scoreTextMesh = (TextMesh)GameObject.Find("UI Score GameOver").GetComponent(typeof(TextMesh));
        // Scores below 10 get a leading zero, for example 7 becomes "07".
        if (score < 10) scoreTextMesh.text = "0" + score;
        else scoreTextMesh.text = string.Empty + score;

        // Name entry appears only when the score is strictly above 50 and HighScore accepts it;
        // every other case goes straight to the fail buttons.
        if (score > 50 && HighScore.Instance.IsFinalScoreValid(score))
        {
            MoveUITo("UI Score GameOver", -8999.35f);
            EnableRenderer("HighScoreText", true);
            EnableRenderer("Bg_Inputname", true);
            EnableRenderer("Btn_Accept", true);
            EnableRenderer("Btn_Down_Arrow", true);
            EnableRenderer("Btn_Left_Arrow", true);
            EnableRenderer("Btn_Right_Arrow", true);
            EnableRenderer("Btn_Up_Arrow", true);
            EnableRenderer("LetterBox1", true);
            EnableRenderer("LetterBox2", true);
            EnableRenderer("LetterBox3", true);
            EnableRenderer("LetterBox4", true);
            EnableRenderer("LetterBox5", true);
            HUDState = ScreenState.NameInput;
        }
        else
        {
            MoveUITo("Img_Fail", -8999.5f);
            MoveGameOverBtn();
        }
        GameObject.Find("BG Score").renderer.enabled = false;
        GameObject.Find("UI Score").renderer.enabled = false;
        ShowDimMask(true);
        HideDropdownMenu();
    }

    /// <summary>
    /// Also called by Escape during name entry, which skips entering a name. It hides every
    /// name-input widget and switches HUDState to Fail.
    /// </summary>
    static public void MoveGameOverBtn()
    {
        MoveUITo("Btn_Home", -9000.45f);
        MoveUITo("Btn_Reset_Fail", -9000.45f);
        MoveUITo("UI Score GameOver", -9000);

        EnableRenderer("Bg_Inputname", false);
        EnableRenderer("Btn_Accept", false);
        EnableRenderer("Btn_Down_Arrow", false);
        EnableRenderer("Btn_Left_Arrow", false);
        EnableRenderer("Btn_Right_Arrow", false);
        EnableRenderer("Btn_Up_Arrow", false);
        EnableRenderer("LetterBox1", false);
        EnableRenderer("LetterBox2", false);
        EnableRenderer("LetterBox3",false);
        EnableRenderer("LetterBox4", false);
        EnableRenderer("LetterBox5", false);
        HUDState = ScreenState.Fail;
    }

    /// <summary>
    /// Example: the first miss raises the counter to 1 and nothing happens; a second miss before
    /// any click raises it to 2, which strikes the weapon and ends the round.
    /// </summary>
    static public void CheckMiss()
    {
        missCounter++;
        if (missCounter > 1)
        {
            weaponController.StrikeWeapon();
            GameOver();
        }
    }

    static public void ShowHandStab(Vector3 pPosition)
    {
        Instantiate(s_blood, pPosition, Quaternion.identity);
    }

    static public void PlayWoodSfx()
    {
        soundManager.PlayWoodAudio();
    }

    static public void PlayAchieveSfx()
    {
        soundManager.PlayAchieveAudio();
    }

    static public void PlayHandSfx()
    {
        soundManager.PlayHandAudio();
    }

    private void PlayButtonSfx()
    {
        soundManager.PlayButtonAudio();
    }

    /// <summary>
    /// Each of these three methods reads a lifetime counter from PlayerPrefs, adds one, writes it
    /// back and then asks the achievement script to check it. The m_ field only holds the latest
    /// copy.
    /// </summary>
    static public void SetPinkyScore()
    {
        m_pinkyScore = PlayerPrefs.GetInt("Pinky Score");
        m_pinkyScore++;
        PlayerPrefs.SetInt("Pinky Score", m_pinkyScore);
        achievement.CheckPinkyAchievement();
    }

    static public void SetIndexScore()
    {
        m_indexScore = PlayerPrefs.GetInt("Index Score");
        m_indexScore++;
        PlayerPrefs.SetInt("Index Score", m_indexScore);
        achievement.CheckIndexAchievement();
    }

    static public void SetThumbScore()
    {
        m_thumbScore = PlayerPrefs.GetInt("Thumb Score");
        m_thumbScore++;
        PlayerPrefs.SetInt("Thumb Score", m_thumbScore);
        achievement.CheckThumbAchievement();
    }

    /// <summary>
    /// When the collider name changes, the current score becomes the new baseline. Repeats on the
    /// same name fire the spam achievement only when the score is exactly 4 above that baseline.
    /// For example, a baseline of 10 fires at 14 and no other value does.
    /// </summary>
    static public void CountSpam(string p_colliderName)
    {
        if (m_strSpam != p_colliderName)
        {
            m_strSpam = p_colliderName;
            m_spamScore = score;
        }
        else
        {
            if (m_spamScore + 4 == score)
            {
                achievement.SetSpamAchievements();
            }
        }
    }

    static public void InstWoodStab(Vector3 pPosition)
    {
        // The effect is spawned 4 units below the given position on y; the vector is a copy, so
        // the caller's value is unchanged.
        pPosition.y -= 4;
        Instantiate(s_woodStab, pPosition, Quaternion.identity);
    }

    private IEnumerator LoadLevel(string p_level)
    {
        // The scene load happens 3 seconds after the press, not immediately.
        yield return new WaitForSeconds(3);
        Application.LoadLevel(p_level);
    }

    private void HandleButtons()
    {
        // At most one UI event is handled per frame. Its first parameter is the button name.
        UIEvent e = UIManager.GetInstance().getEvent();
        if (e != null)
        {
            object[] data = e.param;
            // The click sound plays for every event, including names the switch ignores.
            PlayButtonSfx();
            switch (data[0].ToString())
            {
                case "Btn_Home":
                case "Btn_IGM_Home":
                    StartCoroutine(LoadLevel("MainMenu"));
                    break;

                case "Btn_Reset":
                case "Btn_Reset_Fail":
                    StartCoroutine(LoadLevel("ArcadeScene"));
                    break;

                case "Btn_Dropdown":
                    ShowDropdownMenu();
                    break;
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (HUDState)
            {
                case ScreenState.Gameplay:
                    ShowDropdownMenu();
                    break;

                case ScreenState.Fail:
                    // Unlike the buttons, Escape on the fail screen loads the main menu at once,
                    // with no delay.
                    Application.LoadLevel("MainMenu");
                    break;

                case ScreenState.NameInput:
                    MoveGameOverBtn();
                    break;
            }
        }
    }

    /// <summary>
    /// The menu toggles between two sets of y positions. Opening it pauses the weapon and shows the
    /// dim mask; closing it restarts weapon motion through a coroutine and hides the mask.
    /// </summary>
    private void ShowDropdownMenu()
    {
        if (!isDropdownVisible)
        {
            MoveUITo("Bg_Pause_Menu", -8999.5f);
            MoveUITo("Btn_Dropdown", -8999.88f);
            MoveUITo("Btn_Reset", -8999.57f);
            MoveUITo("Btn_IGM_Home", -8999.25f);
            weaponController.PauseMotion();
            ShowDimMask(true);
        }
        else
        {
            MoveUITo("Bg_Pause_Menu", -8998.78f);
            MoveUITo("Btn_Dropdown", -8999.16f);
            MoveUITo("Btn_Reset", -8998.85f);
            MoveUITo("Btn_IGM_Home", -8998.53f);
            StartCoroutine(weaponController.ResumeMotion());
            ShowDimMask(false);
        }
        isDropdownVisible = !isDropdownVisible;
    }

    static private void ShowDimMask(bool isShow)
    {
        GameObject.Find("Dim_Mask").renderer.enabled = isShow;
    }

    /// <summary>
    /// The menu is hidden by turning off renderers, not by moving it.
    /// </summary>
    static private void HideDropdownMenu()
    {
        GameObject.Find("Bg_Pause_Menu").renderer.enabled = false;
        GameObject.Find("Btn_Dropdown").renderer.enabled = false;
        GameObject.Find("Btn_Reset").renderer.enabled = false;
        GameObject.Find("Btn_IGM_Home").renderer.enabled = false;
    }

    /// <summary>
    /// ShowRandomHand must run before the AnimationController lookup and before RandomBackground,
    /// because both read strObjHand. The statics are reset here because they keep their values
    /// across scene reloads.
    /// </summary>
    private void Init()
    {
        HUDState = ScreenState.Gameplay;
        PlayerPrefs.SetInt("isFirstRun", 1);
        
        soundManager = GetComponent<SoundManager>();
        weaponController = GameObject.Find("Weapon").GetComponent<WeaponController>();
        achievement = GetComponent<AchievementScript>();

        ShowRandomHand();
        animController = GameObject.Find(strObjHand).GetComponent<AnimationController>();
        weaponTransform = GameObject.Find("Weapon").GetComponent<Transform>();

        RandomBackground();
        s_blood = blood;
        s_woodStab = woodStab;
        isLose = false;
        score = 0;
        missCounter = 0;
        m_spamScore = 0;
        m_strSpam = null;

        animController.InitAnimation();
    }

    private void ShowRandomHand()
    {
        // Random.Range with int arguments excludes the maximum, so this yields 0 or 1.
        int objHandNumber = Random.Range(0, 2);
        if (objHandNumber == 0)
        {
            strObjHand = "Fhand_w_anims";
            Destroy(GameObject.Find("Mhand_w_anims"));
            isMaleHand = false;
        }
        else
        {
            strObjHand = "Mhand_w_anims";
            Destroy(GameObject.Find("Fhand_w_anims"));
            isMaleHand = true;
        }
    }

    private void CheckUserInput()
    {
        // This is set on every frame, so it is true from the first Update onward.
        m_gameStart = true;

        Debug.Log("spam score is " + m_spamScore);
        // Clicks are ignored after a loss, while the weapon is below y 7.5, and while the menu is
        // open.
        if (isLose || weaponTransform.position.y < 7.5f)
            return;
        if (isDropdownVisible)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouseClick = Input.mousePosition;
            // The top-right area is left for the dropdown button. Example: on a 1000x800 screen,
            // clicks with x > 850 and y > 600 are ignored. The height is computed in integer math
            // before it is compared.
            float x = Screen.width * 0.85f;
            float y = Screen.height * 3 / 4;
            if (mouseClick.x > x && mouseClick.y > y)
                return;

            // Pausing and then starting ResumeMotion restarts the weapon's motion after each
            // strike.
            weaponController.PauseMotion();
            StartCoroutine(weaponController.ResumeMotion());

            weaponController.StrikeWeapon();
            SetScore();
            // A scoring click clears the miss streak.
            missCounter = 0;

            PlayWoodSfx();
            InstWoodStab(weaponTransform.position);
        }
    }

    private void RandomBackground()
    {
        GameObject bg = GameObject.Find("Background");
        // A new unlit material is built each time and tinted white, so the texture shows with its
        // own colors.
        Material mat = new Material(Shader.Find("Unlit/Texture"));
        mat.color = Color.white;

        BackgroundLoader(BG_CARPENTER, "Carpenter");
        BackgroundLoader(BG_GRAFFITTI, "Graffitti");
        BackgroundLoader(BG_TABLE, "Girl's Table");
        BackgroundLoader(BG_KITCHEN, "Kitchen");

        int index;
        // The female hand gets index 2 or 3 (table or kitchen); the male hand gets 0 or 1
        // (carpenter or graffiti).
        if (string.CompareOrdinal(strObjHand, "Fhand_w_anims") == 0)
            index = Random.Range(2, 4);
        else
            index = Random.Range(0, 2);
        mat.mainTexture = bgTextures[index];
        bg.renderer.material = mat;
    }

    private void SetScore()
    {
        score++;
        TextMesh scoreTextMesh = (TextMesh)uiScore.GetComponent(typeof(TextMesh));
        if (score < 10) scoreTextMesh.text = "0" + score;
        else scoreTextMesh.text = string.Empty + score;

        // Achievements are checked after the new score has been displayed.
        achievement.CheckAchievementsScores();
    }

    private void BackgroundLoader(int index, string filename)
    {
        bgTextures[index] = Resources.Load(strTextureDir + filename) as Texture;
    }

    /// <summary>
    /// Only the y coordinate is tweened, with an ease-out-quint curve, and names that are not found
    /// are skipped. EnableRenderer, by contrast, expects the object to exist.
    /// </summary>
    private static void MoveUITo(string p_uiName, float p_position)
    {
        GameObject ui = GameObject.Find(p_uiName);
        if (ui != null)
            iTween.MoveTo(ui, iTween.Hash("y", p_position, "easetype", iTween.EaseType.easeOutQuint));
    }

    private static void EnableRenderer(string objectName, bool isEnabled)
    {
        GameObject.Find(objectName).renderer.enabled = isEnabled;
    }
}
