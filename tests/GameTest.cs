using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a reset engine, with empty PlayerPrefs in a temporary file, the device
/// connected and an English culture; what the device reports is read from Output.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter m_out = Console.Out;
	private readonly TextWriter m_error = Console.Error;
	private readonly StringWriter m_output = new StringWriter();
	private readonly string m_prefs = Path.GetTempFileName();

	protected GameTest()
	{
		Engine.Reset();
		Levels.Register();
		PlayerPrefs.path = m_prefs;
		PlayerPrefs.DeleteAll();
		NetworkHTTPInterface.isConnectedToServer = true;
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		Console.SetOut(m_output);
		Console.SetError(TextWriter.Null);
	}

	/// <summary>Loads the level and runs its first frame.</summary>
	protected static void Load(string level)
	{
		Engine.LoadLevel(level);
		Engine.Step();
	}

	/// <summary>Typed commands, as the player gives them to the example.</summary>
	protected static void Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name).renderer.enabled;
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	protected static UILabel Label(string path)
	{
		return (UILabel)Game.GetUIManager().controls[path];
	}

	protected static string Display(string button)
	{
		return GameObject.Find(button).GetComponent<UIButton>().Display.name;
	}

	protected static string Text(int index)
	{
		return Game.GetLocalizationManager().GetString(index);
	}

	protected string Output
	{
		get { return m_output.ToString(); }
	}

	public void Dispose()
	{
		Console.SetOut(m_out);
		Console.SetError(m_error);
		File.Delete(m_prefs);
	}
}
