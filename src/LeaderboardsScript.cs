/*
 * Fills the rows of a leaderboard screen with local or global score strings from HighScore,
 * switching on the Local and Global buttons. Escape or the Back button returns to the main menu.
 */
using UnityEngine;

public class LeaderboardsScript : MonoBehaviour
{
	private enum Leaderboards {Local, Global};
	public GameObject[] HighScoresText = new GameObject[10];

	private string[] m_strHighScores;
	private TextMesh[] m_highScoresText = new TextMesh[10];

	// Use this for initialization
	void Start ()
	{
		ShowLeaderboards(Leaderboards.Local);
	}
	
	// Update is called once per frame
	void Update ()
	{
		HandleButtonEvents();
		HandleNativeButton();
	}

	/// <summary>
	/// Loops over the assigned text objects. There can be at most ten, because m_highScoresText
	/// holds ten. A null entry is shown as a placeholder row instead.
	/// </summary>
	void ShowLeaderboards(Leaderboards p_boardtype)
	{
		switch (p_boardtype)
		{
			case Leaderboards.Local:
			{
				m_strHighScores = HighScore.Instance.GetLocalHighScores();
				break;
			}
			
			case Leaderboards.Global:
			{
				m_strHighScores = HighScore.Instance.GetGlobalHighScores();
				break;
			}
		}
		
		for(int displayRow = 0; displayRow < HighScoresText.Length; displayRow++)
		{
			m_highScoresText[displayRow] = (TextMesh)HighScoresText[displayRow].GetComponent(typeof(TextMesh));
			if(m_strHighScores[displayRow] != null)
			{
				m_highScoresText[displayRow].text = m_strHighScores[displayRow];
			}
			else
			{
				if(p_boardtype == Leaderboards.Local)
					m_highScoresText[displayRow].text = "MENUE 50 0";
				else if(p_boardtype == Leaderboards.Global || p_boardtype == Leaderboards.Local)
					m_highScoresText[displayRow].text = "MENUE 50";
				
			}
			
			// Local entries end in " 0", and TrimEnd removes trailing '0' characters up to the
			// space. For example, "ABCDE 120 0" becomes "ABCDE 120 ", and the score survives
			// because the space stops the trim.
			if(p_boardtype == Leaderboards.Local )
				m_highScoresText[displayRow].text = m_highScoresText[displayRow].text.TrimEnd('0');
		}
	}
	
	void HandleNativeButton()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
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
				case "Btn_Local":
				{
					ShowLeaderboards(Leaderboards.Local);
					break;
				}
				case "Btn_Global":
				{
					ShowLeaderboards(Leaderboards.Global);
					break;
				}
				case "Btn_Back":
				{
					Application.LoadLevel("MainMenu");
					break;
				}
			}
		}		
	}
}
