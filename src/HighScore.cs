/*
 * Keeps the player's top ten local scores in PlayerPrefs and swaps scores with an online
 * leaderboard through NetworkManager. Local entries are strings like "NAME SCORE 0" and are kept
 * sorted by their middle field, highest first. AddHighScore records a score locally, then either
 * posts it at once or, when offline, queues it in a persistent buffer that Update later drains
 * while a connection exists. Posting is a chain of timed callbacks: AddGlobal starts
 * AddToLeaderBoard, which hands off to AddToLeaderBoardStatus. While a queued score is in flight,
 * m_isReadyToSend is false, so SendOfflineScore starts no other send.
 */
using UnityEngine;
using System;
using System.Text;

public class HighScore : MonoBehaviour
{
	private const bool IS_GAME_RELEASE = true;
	private const string HIGHSCORE_INDEX_ID = "HighScoreIndex";
	private const string HIGHSCORE_COUNT_ID = "HighScoreCount";
	private const string HIGHSCORE_NOTSENT_ID = "HighScoreNotSentID";
    private const string HIGHSCORE_NOTSENTCNT_ID = "HighScoreNotSentCnt";
	
	// Leaderboard data;
	private const int GAME_ID = 28981;
	private const string GAME_NAME = "Finger";
	public static bool isInLeaderBoard;
	
	/// <summary>
	/// Cached component returned by Instance.
	/// </summary>
	private static HighScore _instance;
	private string[] m_strHighScores;

	private bool m_bGlobalSaved;
	private bool m_bWeeklySaved;
	private int m_leaderBoardConnectCtr;
	
	private string[] m_strGlobalScores;
	private string[] m_strWeeklyScores;
	private int m_nGlobalScore;
	private string m_strGlobalName;

	private string[] m_strNotSentScores;
	private int m_nScoreCnt;
	private bool m_isReadyToSend;
	public static bool isStatusChange;

	private static int append = 0;
	
	/// <summary>
	/// Looks for the component on the main camera and adds one there if none exists, so a main
	/// camera must exist on first access. Later calls reuse the cached reference.
	/// </summary>
	public static HighScore Instance
	{
		get
		{
			if(!_instance)
			{
				_instance = Camera.main.gameObject.GetComponent<HighScore>();
				if(!_instance)
				{
					_instance = Camera.main.gameObject.AddComponent(typeof(HighScore)) as HighScore;
				}
			}
			return _instance;
		}
	}

    /// <summary>
    /// The queued-score count lives in PlayerPrefs rather than a field, so every assignment,
    /// including ++ and --, writes and saves at once.
    /// </summary>
    public static int m_notSentCnt
    {
        get
        {
            return PlayerPrefs.GetInt(HIGHSCORE_NOTSENTCNT_ID);
        }
        set
        {
            PlayerPrefs.SetInt(HIGHSCORE_NOTSENTCNT_ID, value);
            PlayerPrefs.Save();
        }
    }
	
	/// <summary>
	/// Parses whatever leaderboard text NetworkManager holds at this moment. If that text is empty,
	/// the array keeps its previous rows.
	/// </summary>
	public string[] GetGlobalHighScores()
	{
		RequestGlobalScores();
		PopGlobalScores();
		return m_strGlobalScores;
	}

	public string[] GetWeeklyScore()
	{
		RequestGlobalScores();
		PopWeeklyScores();
		return m_strWeeklyScores;
	}
	
	public string[] GetLocalHighScores()
	{
		return m_strHighScores;
	}
	
	private void RequestGlobalScores()
	{
		NetworkManager.GetInstance().RequestLeaderboards();		
	}
	
	/// <summary>
	/// Order matters here: Populate reads m_nScoreCnt entries into m_strHighScores, so both must be
	/// set up before it runs.
	/// </summary>
	private void Awake()
	{
		NetworkManager.GetInstance().enabled = true;
		NetworkManager.GetInstance().SetId(GAME_ID);
		Game.IS_RELEASED = IS_GAME_RELEASE;
		
		RequestGlobalScores();
		
		m_leaderBoardConnectCtr = 0;
		m_bGlobalSaved = false;
		m_bWeeklySaved = false;
		m_strHighScores = new string[10];
		// Fifty rows match the 150-field cap in the Pop methods, which is three fields per row.
		m_strGlobalScores = new string[50];
		m_strWeeklyScores = new string[50];
		isStatusChange = true;
		isInLeaderBoard = true;
		
		// Slot 0 is never filled; queued scores use slots 1 to 9, keyed "HighScoreNotSentID1" and
		// upward.
		m_strNotSentScores = new string[10];
        m_nScoreCnt = PlayerPrefs.GetInt(HIGHSCORE_COUNT_ID, 0);
		// Sending of queued scores is allowed from the start only when at least one local score
		// has been saved.
		if(m_nScoreCnt > 0)
			m_isReadyToSend = true;
		else
			m_isReadyToSend = false;

		Populate();
		GetOfflineSavedScore();
	}
	
	/// <summary>
	/// The count is raised before the write, so the first queued score goes to slot 1. For example,
	/// a count of 3 writes slot 4 under key HighScoreNotSentID4. Once the count reaches 9, further
	/// scores are dropped.
	/// </summary>
	private void AddScoreToBuffer(string p_name, int p_score)
	{
		if(m_notSentCnt < 9)
		{
            m_notSentCnt++;
			m_strNotSentScores[m_notSentCnt] = p_name+" "+p_score.ToString();
			PlayerPrefs.SetString(HIGHSCORE_NOTSENT_ID+m_notSentCnt,m_strNotSentScores[m_notSentCnt]);
            PlayerPrefs.SetInt(HIGHSCORE_NOTSENTCNT_ID, m_notSentCnt);
		}
	}
	
	/// <summary>
	/// With fewer than ten entries, the score is appended at index m_nScoreCnt. When the table is
	/// full, it replaces slot 9, the lowest after the last sort, only if it is strictly higher. For
	/// example, with a lowest entry of "ABC 40 0", a score of 55 replaces it and 40 does not. The
	/// sort inside Save then moves the new entry into place.
	/// </summary>
	public void AddHighScore(string p_name, int p_score)
	{
		if(m_nScoreCnt != 10)
		{
			m_strHighScores[m_nScoreCnt] = p_name+" "+p_score.ToString()+" 0";
			m_nScoreCnt ++;
		}
		else if(m_nScoreCnt == 10 && int.Parse(m_strHighScores[9].Split(' ')[1]) < p_score)
		{
			m_strHighScores[9] = p_name+" "+p_score.ToString()+" 0";
		}
		
		// Posts at once when connected; otherwise the score waits in the persistent queue for
		// Update.
		if(NetworkHTTPInterface.isConnectedToServer)
		{
			AddGlobal(p_name, p_score);
		}
		else
		{
			AddScoreToBuffer(p_name, p_score);
		}

		RequestGlobalScores();
		PopGlobalScores();
		PopWeeklyScores();
		Save();
	}
	
	/// <summary>
	/// Loads the first m_nScoreCnt entries by index key, then sorts them, so the order they were
	/// stored in does not matter.
	/// </summary>
	public void Populate()
	{
		for(int i=0; i<m_nScoreCnt; i++)
		{
            m_strHighScores[i] = PlayerPrefs.GetString(HIGHSCORE_INDEX_ID + i, "Empty");
		}

		Sort (m_nScoreCnt, ref m_strHighScores);
	}
	
	/// <summary>
	/// Bubble sort by the integer in the second space-separated field, largest first, running
	/// count-1 full passes. Every entry in range must have an integer second field. For example, "A
	/// 10 0","B 30 0" becomes "B 30 0","A 10 0".
	/// </summary>
	private void Sort(int p_nCount, ref string[] p_strValues)
	{
		for(int i=0; i<p_nCount-1; i++)
		{
			for(int j=0; j<p_nCount-1; j++)
			{
				string[] ss1 = p_strValues[j].Split(' ');
				int nLargest = int.Parse(ss1[1]);
				string[] ss2 = p_strValues[j+1].Split(' ');
				int nTemp = int.Parse(ss2[1]);

				if(nLargest < nTemp)
				{
					string temp = p_strValues[j+1];
					p_strValues[j+1] = p_strValues[j];
					p_strValues[j] = temp;
				}
			}
		}
	}
	
	/// <summary>
	/// Writes entries in their current order and only then sorts in memory. This is harmless
	/// because Populate sorts again on load.
	/// </summary>
	private void Save()
	{
		for(int a = 0; a<m_nScoreCnt; a++)
		{
            PlayerPrefs.SetString(HIGHSCORE_INDEX_ID + a, m_strHighScores[a]);
		}
        PlayerPrefs.SetInt(HIGHSCORE_COUNT_ID, m_nScoreCnt);
		Sort (m_nScoreCnt, ref m_strHighScores);
        PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Splits the text on '|'. From each group of three fields, the first is skipped and the next
	/// two are joined with a space. For example, "|AAA|500|x|BBB|400|" gives "AAA 500" and "BBB
	/// 400". Rows past the new count keep their old values, and setting the flag stops Update from
	/// refetching.
	/// </summary>
	private void PopGlobalScores()
	{
		if(NetworkManager.GetInstance().leaderboardString != string.Empty)
		{
			string strScore;
			int nCnt = 0;
			int nLength = 0;

			strScore = NetworkManager.GetInstance().leaderboardString;

			if(strScore != null)
			{
				nLength = strScore.Split('|').Length-1;
				if(nLength > 150)
					nLength = 150;

				for(int k = 0; k<nLength; k+=3)
				{
					m_strGlobalScores[nCnt] = strScore.Split('|')[k+1]+" "+(strScore.Split('|')[k+2]);
					nCnt ++;
				}
				
				m_bGlobalSaved = true;

			}
		}
		else
		{
			print(NetworkManager.GetInstance().leaderboardString);
		}
	}

	/// <summary>
	/// Same parsing as PopGlobalScores, applied to the weekly text; it sets m_bWeeklySaved instead.
	/// </summary>
	private void PopWeeklyScores()
	{
		if(NetworkManager.GetInstance().weeklyLeaderboardString != string.Empty)
		{
			string strScore;
			int nCnt = 0;
			int nLength = 0;

			strScore = NetworkManager.GetInstance().weeklyLeaderboardString;
			
			if(strScore != null)
			{
				nLength = strScore.Split('|').Length-1;
				if(nLength > 150)
					nLength = 150;

				for(int k = 0; k<nLength; k+=3)
				{
					m_strWeeklyScores[nCnt] = strScore.Split('|')[k+1]+" "+(strScore.Split('|')[k+2]);
					nCnt ++;
				}
				
				m_bWeeklySaved = true;
				
			}
		}
		else
		{
			print(NetworkManager.GetInstance().weeklyLeaderboardString);
		}
	}
	
	/// <summary>
	/// Each call logs in under a new name built from GAME_NAME and a static counter shared by all
	/// instances, such as "Finger1" then "Finger2". It stores the score for the polling callbacks
	/// and starts polling at once, twice a second.
	/// </summary>
	public void AddGlobal(string p_name, int p_score)
	{
		append ++;
		NetworkManager.GetInstance().Login(GAME_NAME+append);
		m_leaderBoardConnectCtr = 0;
		
		m_nGlobalScore = p_score;
		m_strGlobalName = p_name;
		InvokeRepeating("AddToLeaderBoard", 0.0f, 0.5f);
	}
	
	private void AddToLeaderBoard()
	{
		// Polls every half second; status char 0 of '2' means ready to post, '0' gives up and
		// queues the score again.
		if(NetworkManager.GetInstance().GetStatus()[0] == '2')
		{
			NetworkManager.GetInstance().AddToLeaderboard(m_strGlobalName, m_nGlobalScore.ToString());
			InvokeRepeating("AddToLeaderBoardStatus", 0.0f, 0.05f);
			CancelInvoke("AddToLeaderBoard");
		}
		else if(NetworkManager.GetInstance().GetStatus()[0] == '0')
		{
			CancelInvoke("AddToLeaderBoard");
			AddScoreToBuffer(m_strGlobalName, m_nGlobalScore);
			m_isReadyToSend = true;
		}
	}
	
	/// <summary>
	/// Polls status character 12 every 0.05 s. Only '2' ends polling as a success and lets the next
	/// queued score be sent.
	/// </summary>
	private void AddToLeaderBoardStatus()
	{
		switch (NetworkManager.GetInstance().GetStatus()[12])
		{
			case '0':
			{
				print("Leaderboard doing nothing status is: "+ NetworkManager.GetInstance().GetStatus()[12]);
				break;
			}
			case '1':
			{
				break;
			}
			case '2':
			{
				m_leaderBoardConnectCtr = 0;
				m_isReadyToSend = true;
				CancelInvoke("AddToLeaderBoardStatus");
				break;
			}
		}
		
		m_leaderBoardConnectCtr ++;
		// Stops polling after about 100 ticks, around five seconds at 0.05 s, and queues the score
		// again.
		if(m_leaderBoardConnectCtr > 100)
		{
			CancelInvoke("AddToLeaderBoardStatus");
			AddScoreToBuffer(m_strGlobalName, m_nGlobalScore);
			m_isReadyToSend = true;
		}
	}
	
	/// <summary>
	/// Reloads queued slots 1 to the saved count into memory; a missing key reads as "0".
	/// </summary>
	private void GetOfflineSavedScore()
	{
        for (int i = 1; i <= m_notSentCnt; i++)
		{
            m_strNotSentScores[i] = PlayerPrefs.GetString(HIGHSCORE_NOTSENT_ID + i.ToString(),"0");
		}
	}

	/// <summary>
	/// Compares the newest queued score with the tenth global and weekly rows, counting an absent
	/// row as 0. It sends only if the queued score is at least both; otherwise the score stays
	/// queued and the check repeats on the next frame.
	/// </summary>
	private void SendOfflineScore()
	{
		string strName = null;
		int globalScore = 0;
		int weeklyScore = 0;
		int sentScore = 0;
		if(m_strGlobalScores[9] != null || m_strWeeklyScores[9] != null)
		{
			if(m_strGlobalScores[9] != null)
				int.TryParse(m_strGlobalScores[9].Split(' ')[1], out globalScore);
			if(m_strWeeklyScores[9] != null)
				int.TryParse(m_strWeeklyScores[9].Split(' ')[1], out weeklyScore);
		}
		else
		{
			globalScore = 0;
			weeklyScore = 0;
		}

        if (m_notSentCnt <= 10 && m_isReadyToSend == true)
		{
			int.TryParse(m_strNotSentScores[m_notSentCnt].Split(' ')[1],out sentScore);
			if(weeklyScore <= sentScore && globalScore <= sentScore)
			{
				strName = m_strNotSentScores[m_notSentCnt].Split(' ')[0];
				AddGlobal(strName, sentScore);
				// Sends the newest queued score first and blocks further sends until the post is
				// confirmed or fails.
				m_notSentCnt --;
				m_isReadyToSend = false;
			}
		}
	}

	/// <summary>
	/// While isInLeaderBoard is set, NetworkManager is re-enabled once per isStatusChange. While
	/// connected, both boards are refetched and parsed until each has been parsed once, and a
	/// queued score is offered for sending.
	/// </summary>
	private void Update()
	{
		if(isInLeaderBoard)
		{
			if(isStatusChange)
			{
				NetworkManager.GetInstance().enabled = true;
				isStatusChange = false;
			}
				
			if(NetworkHTTPInterface.isConnectedToServer)
			{
				if(!m_bGlobalSaved || !m_bWeeklySaved)
				{
					RequestGlobalScores();
					PopGlobalScores();
					PopWeeklyScores();
				}

                if (m_notSentCnt > 0)
				{
					SendOfflineScore();
				}
			}
		}
	}

	/// <summary>
	/// Checks against slot 9. With fewer than ten scores that slot is null and the bar is 0, so any
	/// positive score passes. With a lowest score of 40, a score of 41 returns true and 40 returns
	/// false.
	/// </summary>
	public bool IsFinalScoreValid(int p_finalScore)
	{
		int final = 0;
		if(m_strHighScores[9] != null)
		{
			int.TryParse(m_strHighScores[9].Split(' ')[1],out final);
		}

		if(p_finalScore > final)
		{
			return true;
		}

		return false;
	}
}
