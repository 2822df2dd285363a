// Stand-in for the network kit: the game server's client, its leaderboard server and the ad service
// are not rebuilt. The device's connection is a switch, the leaderboard is kept in memory, and ads are
// reported as lines on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class NetworkHTTPInterface
{
	/// <summary>The device's connection; on at start.</summary>
	public static bool isConnectedToServer = true;
}

public class AdManager
{
	public void DisplayAds()
	{
		Console.WriteLine("ads shown");
	}

	public void ChangeAdsPos(int position)
	{
		Console.WriteLine("ads moved to " + position);
	}
}

public class NetworkManager : MonoBehaviour
{
	private class Entry
	{
		public string name;
		public int score;
		public DateTime time;
	}

	private static NetworkManager s_instance;

	public string leaderboardString = string.Empty;
	public string weeklyLeaderboardString = string.Empty;

	private readonly List<Entry> m_entries = new List<Entry>();
	private readonly AdManager m_adManager = new AdManager();
	private int m_id;
	private bool m_loggedIn;
	private bool m_posted;

	/// <summary>The one instance, on an object kept across level loads.</summary>
	public static NetworkManager GetInstance()
	{
		if (!s_instance) {
			GameObject go = new GameObject("NetworkManager");
			DontDestroyOnLoad(go);
			s_instance = go.AddComponent<NetworkManager>();
		}
		return s_instance;
	}

	public AdManager GetAdManager()
	{
		return m_adManager;
	}

	public void SetId(int id)
	{
		m_id = id;
	}

	public void Login(string name)
	{
		m_loggedIn = NetworkHTTPInterface.isConnectedToServer;
		m_posted = false;
	}

	public void Logout()
	{
		m_loggedIn = false;
	}

	/// <summary>13 characters: [0] '2' logged in, '0' not; [12] '2' the last post went in, '0' nothing.</summary>
	public string GetStatus()
	{
		return (m_loggedIn ? "2" : "0") + new string('0', 11) + (m_posted ? "2" : "0");
	}

	public void AddToLeaderboard(string name, string score)
	{
		if (!m_loggedIn)
			return;
		m_entries.Add(new Entry { name = name, score = int.Parse(score), time = DateTime.UtcNow });
		m_posted = true;
	}

	/// <summary>The best 50 entries, highest first, as "rank|name|score|" each; weekly over the last 7 days.</summary>
	public void RequestLeaderboards()
	{
		if (!NetworkHTTPInterface.isConnectedToServer)
			return;
		leaderboardString = Board(DateTime.MinValue);
		weeklyLeaderboardString = Board(DateTime.UtcNow.AddDays(-7));
	}

	private string Board(DateTime since)
	{
		List<Entry> entries = m_entries.Where(e => e.time >= since).OrderByDescending(e => e.score).ToList();
		StringBuilder board = new StringBuilder();
		for (int i = 0; i < entries.Count && i < 50; i++)
			board.Append(i + 1).Append('|').Append(entries[i].name).Append('|').Append(entries[i].score).Append('|');
		return board.ToString();
	}
}
