/*
 * Shows a two-page tutorial. The arrow buttons slide the pages sideways with iTween and swap which
 * navigation buttons are visible. Leaving goes to the main menu or the arcade scene, depending on
 * the "TutorialFromMM" flag.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
		HandleButtonEvents();
		HandleNativeButton();
	}

	void HandleNativeButton()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// A value of 1 returns to the main menu; any other value, including unset, goes to the
			// arcade scene.
			if(PlayerPrefs.GetInt("TutorialFromMM") == 1)
				Application.LoadLevel("MainMenu");
			else
				Application.LoadLevel("ArcadeScene");
		}
	}

	void HandleButtonEvents()
	{
		UIEvent uiEvent = UIManager.GetInstance().getEvent();
		if(uiEvent != null)
		{
			object[] param = uiEvent.param;
			switch (param[0].ToString())
			{
				case "Btn_Arrow_Next":
				{
					// Next slides page one to x -4 and page two to x 0; Prev reverses this,
					// sending page two back to x 4.
					MoveUITo("tutorial_1", -4);
					MoveUITo("tutorial_2", -0);
					EnableRenderer("Btn_Arrow_Next", false);
					EnableRenderer("Btn_Arrow_Prev", true);
					EnableRenderer("Btn_Next_Fail", true);
					break;
				}
				case "Btn_Arrow_Prev":
				{
					MoveUITo("tutorial_1", -0);
					MoveUITo("tutorial_2", 4);
					EnableRenderer("Btn_Arrow_Next", true);
					EnableRenderer("Btn_Arrow_Prev", false);
					EnableRenderer("Btn_Next_Fail", false);
					break;
				}
				case "Btn_Next_Fail":
				{
					if(PlayerPrefs.GetInt("TutorialFromMM") == 1)
						Application.LoadLevel("MainMenu");
					else
						Application.LoadLevel("ArcadeScene");
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Only x is animated, and a name not found in the scene is skipped without error.
	/// </summary>
	static void MoveUITo(string p_uiName, float p_position)
	{
		GameObject ui = GameObject.Find(p_uiName);

		if(ui != null)
		{
			iTween.MoveTo(ui,iTween.Hash("x",p_position,"easetype",iTween.EaseType.easeOutQuint));
		}
	}

    /// <summary>
    /// Unlike MoveUITo, there is no null check, so the object must exist and have a renderer.
    /// </summary>
    private void EnableRenderer(string objectName, bool isEnabled)
    {
        GameObject.Find(objectName).renderer.enabled = isEnabled;
    }
}
