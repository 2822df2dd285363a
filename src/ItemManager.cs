/*
 * Runs the weapon selection menu. Six PlayerPrefs keys, one per weapon, hold 1 for the chosen
 * weapon and 0 for the others, and each key string is also the name of the matching button object
 * in the scene. Start loads the two box textures, makes sure a default weapon is set, then paints
 * every button from the saved flags. Update takes one UI event per frame; on a weapon button it
 * rewrites all six flags and repaints.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	/// <summary>
	/// Each constant works as the PlayerPrefs key, the button GameObject name and the UI event id,
	/// so all three must stay identical.
	/// </summary>
	private const string m_boxWpnBigKnife = "Box_Weapon_BigKnife";
	private const string m_boxWpnCottonBud = "Box_Weapon_CottonBud";
	private const string m_boxWpnBallpen = "Box_Weapon_Ballpen";
	private const string m_boxWpnBalisong = "Box_Weapon_Balisong";
	private const string m_boxWpnPencil = "Box_Weapon_Pencil";
	private const string m_boxWpnToothpick = "Box_Weapon_Toothpick";
	
	private Texture2D m_txrUnlock;
	private Texture2D m_txrSelected;

	// Use this for initialization
	void Start ()
	{
		AssignTexture();
		Init();
		ToggleButton();
	}
	
	// Update is called once per frame
	void Update ()
	{
		HandleButtonEvents();
	}

	/// <summary>
	/// Sets five achievement keys to 1; nothing in this class calls it.
	/// </summary>
	public void UnlockAchievements()
	{
		PlayerPrefs.SetInt("Perfect Knifeman", 1);
		PlayerPrefs.SetInt("Ultimate Knifeman", 1);
		PlayerPrefs.SetInt("Lord of Knives", 1);
		PlayerPrefs.SetInt("Kill Me Softly", 1);
		PlayerPrefs.SetInt("Deadly Calligrapher", 1);
	}
	
	/// <summary>
	/// Resources.Load yields null for a missing path, and the as-cast keeps that null.
	/// </summary>
	private void AssignTexture()
	{
		m_txrUnlock = Resources.Load("MainMenuTextures/Box_Weapon_Unlock") as Texture2D;
		m_txrSelected = Resources.Load("MainMenuTextures/Box_Weapon_Used") as Texture2D;
	}
	
	/// <summary>
	/// If none of the other five flags is set, the big knife flag is set to 1, so a fresh install
	/// starts with it selected. GetInt returns 0 for keys that do not exist yet.
	/// </summary>
	private void Init()
	{
		if(PlayerPrefs.GetInt(m_boxWpnCottonBud) == 0 && PlayerPrefs.GetInt(m_boxWpnBallpen) == 0 && PlayerPrefs.GetInt(m_boxWpnBalisong) == 0 && PlayerPrefs.GetInt(m_boxWpnPencil) == 0
            && PlayerPrefs.GetInt(m_boxWpnToothpick) == 0)
		{
			PlayerPrefs.SetInt(m_boxWpnBigKnife, 1);
		}
	}
	
	/// <summary>
	/// Repaints all six buttons from the saved flags. AssignTexture must have run first or the
	/// textures are null.
	/// </summary>
	private void ToggleButton()
	{
		SetButtonTexture(m_boxWpnBigKnife, PlayerPrefs.GetInt(m_boxWpnBigKnife));
		SetButtonTexture(m_boxWpnCottonBud, PlayerPrefs.GetInt(m_boxWpnCottonBud));
		SetButtonTexture(m_boxWpnBallpen, PlayerPrefs.GetInt(m_boxWpnBallpen));
		SetButtonTexture(m_boxWpnBalisong, PlayerPrefs.GetInt(m_boxWpnBalisong));
		SetButtonTexture(m_boxWpnPencil, PlayerPrefs.GetInt(m_boxWpnPencil));
		SetButtonTexture(m_boxWpnToothpick, PlayerPrefs.GetInt(m_boxWpnToothpick));
	}
	
	/// <summary>
	/// A value of 0 puts the unlock texture on all three states; any other value puts the used
	/// texture. The button is found by name on every assignment, so an object with that name and a
	/// UIButton must exist in the scene.
	/// </summary>
	private void SetButtonTexture(string btn, int savedToggle)
	{
		if(savedToggle == 0)
		{
			GameObject.Find(btn).GetComponent<UIButton>().normalState = m_txrUnlock;
			GameObject.Find(btn).GetComponent<UIButton>().hitState = m_txrUnlock;
			GameObject.Find(btn).GetComponent<UIButton>().Display = m_txrUnlock;
		}
		else
		{
			GameObject.Find(btn).GetComponent<UIButton>().normalState = m_txrSelected;
			GameObject.Find(btn).GetComponent<UIButton>().hitState = m_txrSelected;
			GameObject.Find(btn).GetComponent<UIButton>().Display = m_txrSelected;
		}
	}
	
	/// <summary>
	/// Reads one event per frame and matches param[0] against the six constants; events for any
	/// other name are ignored.
	/// </summary>
	private void HandleButtonEvents()
	{
		UIEvent uiEvent = UIManager.GetInstance().getEvent();
		if(uiEvent != null)
		{
			object[] param = uiEvent.param;
			switch (param[0].ToString())
			{
				case m_boxWpnBigKnife:
				{
					// Each case writes exactly one flag as 1 and the rest as 0, which keeps the
					// selection exclusive before the buttons are repainted.
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 1);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 0);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 0);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 0);
					PlayerPrefs.SetInt(m_boxWpnPencil, 0);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 0);
					ToggleButton();
					break;
				}

				case m_boxWpnCottonBud:
				{
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 0);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 1);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 0);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 0);
					PlayerPrefs.SetInt(m_boxWpnPencil, 0);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 0);
					ToggleButton();
					break;
				}

				case m_boxWpnBallpen:
				{
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 0);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 0);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 1);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 0);
					PlayerPrefs.SetInt(m_boxWpnPencil, 0);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 0);
					ToggleButton();
					break;
				}

				case m_boxWpnBalisong:
				{
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 0);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 0);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 0);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 1);
					PlayerPrefs.SetInt(m_boxWpnPencil, 0);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 0);
					ToggleButton();
					break;
				}

				case m_boxWpnPencil:
				{
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 0);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 0);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 0);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 0);
					PlayerPrefs.SetInt(m_boxWpnPencil, 1);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 0);
					ToggleButton();
					break;
				}

				case m_boxWpnToothpick:
				{
					PlayerPrefs.SetInt(m_boxWpnBigKnife, 0);
					PlayerPrefs.SetInt(m_boxWpnCottonBud, 0);
					PlayerPrefs.SetInt(m_boxWpnBallpen, 0);
					PlayerPrefs.SetInt(m_boxWpnBalisong, 0);
					PlayerPrefs.SetInt(m_boxWpnPencil, 0);
					PlayerPrefs.SetInt(m_boxWpnToothpick, 1);
					ToggleButton();
					break;
				}
			}
		}
	}
}
