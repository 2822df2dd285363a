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
		PlayerPrefs.path = m_prefs;
		PlayerPrefs.DeleteAll();
		NetworkHTTPInterface.isConnectedToServer = true;
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
		Console.SetOut(m_output);
		Console.SetError(TextWriter.Null);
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
