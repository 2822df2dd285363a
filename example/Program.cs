using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host: loads the splash screen, then reads typed commands, one a line, until quit, the end of
/// input or the game quitting; PlayerPrefs are saved at the end.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// A first argument sets the prefs file; otherwise a file under the user's application data
		// folder is used.
		PlayerPrefs.path = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "stab-game-example", "prefs.txt");
		Levels.Register();
		Engine.LoadLevel("SplashScreen");
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) {
		}
		PlayerPrefs.Save();
	}

	/// <summary>Carries out one command; false once the program should stop.</summary>
	public static bool Run(string line)
	{
		// Only the first space splits, so names with spaces, such as "UI Score", reach tap whole.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0]) {
		case "tap":
			GameObject target = GameObject.Find(argument);
			// Hidden objects cannot be tapped; the tests look for this message.
			if (target == null || !target.renderer.enabled) {
				Console.WriteLine(argument + " is not shown");
				break;
			}
			Engine.Tap(target);
			Engine.Step();
			break;
		case "click":
			string[] xy = argument.Split(' ');
			// An empty or non-numeric X throws FormatException; a missing Y throws
			// IndexOutOfRangeException.
			Engine.Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
			Engine.Step();
			break;
		case "back":
			Engine.PressBack();
			Engine.Step();
			break;
		case "wait":
			Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
			break;
		case "pause":
			Engine.Pause();
			break;
		case "network":
			NetworkHTTPInterface.isConnectedToServer = argument == "on";
			break;
		case "show":
			Show();
			break;
		case "quit":
			return false;
		case "":
			break;
		default:
			Console.WriteLine("commands: tap NAME, click X Y, back, wait SECONDS, pause, network on|off, show, quit");
			break;
		}
		// Application.Quit sets hasQuit, so a command that quits the game also ends the loop.
		return !Engine.hasQuit;
	}

	/// <summary>The level, each shown object with its position, text and picture, the hand's clip and the music.</summary>
	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject go in Engine.objects) {
			Animation animation = go.GetComponent<Animation>();
			// Hands are reported even while hidden, which is why this comes before the shown
			// check.
			if (animation != null && animation.playingClip != null)
				Console.WriteLine("  hand " + go.name + " playing " + animation.playingClip);
			if (!go.renderer.enabled)
				continue;
			Vector3 p = go.transform.position;
			string line = string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##}, {3:0.##})", go.name, p.x, p.y, p.z);
			TextMesh textMesh = go.GetComponent<TextMesh>();
			GUIText guiText = go.GetComponent<GUIText>();
			UILabel label = go.GetComponent<UILabel>();
			UIButton button = go.GetComponent<UIButton>();
			if (textMesh != null)
				line += " \"" + textMesh.text + "\"";
			if (guiText != null)
				line += " \"" + guiText.text + "\"";
			if (label != null)
				line += " \"" + label.Value + "\"";
			if (button != null && button.Display != null)
				line += " [" + button.Display.name + "]";
			Material material = go.renderer.material;
			// The texture's name wins over the material's; nothing is added when both are missing.
			if (material.mainTexture != null || material.name != null)
				line += " <" + (material.mainTexture != null ? material.mainTexture.name : material.name) + ">";
			Console.WriteLine(line);
		}
		// Object's bool conversion also treats destroyed music as absent.
		if (Levels.music)
			Console.WriteLine("  music " + (Levels.music.mute ? "muted" : "on"));
	}
}
