// Stand-in for the UnityEngine engine (a host these machines lack): its static services, answered by
// this machine (files, clock, culture) and by the frame loop in Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>Kept in memory, read from the file at first use, written by Save and on quit.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_values;
		private static string s_path;

		public static string path
		{
			get { return s_path; }
			set { s_path = value; s_values = null; }
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) {
					s_values = new Dictionary<string, object>();
					if (s_path != null && File.Exists(s_path)) {
						foreach (string line in File.ReadAllLines(s_path)) {
							string[] parts = line.Split('\t');
							if (parts[0] == "i")
								s_values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
							else
								s_values[parts[1]] = parts[2];
						}
					}
				}
				return s_values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out object value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out object value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			if (s_path == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
				lines.Add((pair.Value is int ? "i\t" : "s\t") + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_path)));
			File.WriteAllLines(s_path, lines);
		}
	}

	/// <summary>Files under Resources/ beside the program, found by their path without extension.</summary>
	public static class Resources
	{
		private static readonly string s_root = Path.Combine(AppContext.BaseDirectory, "Resources");
		private static readonly string[] s_files = Directory.Exists(s_root) ? Directory.GetFiles(s_root, "*", SearchOption.AllDirectories) : new string[0];

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			foreach (string file in s_files) {
				string relative = Path.GetRelativePath(s_root, file).Replace('\\', '/');
				string withoutExtension = relative.Substring(0, relative.Length - Path.GetExtension(relative).Length);
				if (!string.Equals(withoutExtension, path, StringComparison.OrdinalIgnoreCase))
					continue;
				Object asset;
				switch (Path.GetExtension(file).ToLowerInvariant()) {
				case ".txt":
				case ".bytes":
					asset = new TextAsset { bytes = File.ReadAllBytes(file) };
					break;
				case ".png":
				case ".jpg":
					// Image files give an empty Texture2D and their pixels are never read, unlike
					// Unity, which loads the picture.
					asset = new Texture2D();
					break;
				case ".ttf":
				case ".otf":
					asset = new Font();
					break;
				default:
					continue;
				}
				asset.name = Path.GetFileNameWithoutExtension(file);
				if (systemTypeInstance.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static bool isEditor
		{
			get { return false; }
		}

		/// <summary>The level is swapped at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.s_pendingLevel = name;
		}

		/// <summary>
		/// Only writes the URL to standard output, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("URL opened: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("application quit");
			PlayerPrefs.Save();
			Engine.hasQuit = true;
		}
	}

	/// <summary>Each input is true for the one frame after the host queues it.</summary>
	public static class Input
	{
		internal static bool s_back;
		internal static bool s_touch;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only Escape reports a press here, and only when the host has queued a back press, while
		/// Unity reports every key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && s_back;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_touch;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Always 960 by 640 here, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width
		{
			get { return 960; }
		}

		public static int height
		{
			get { return 640; }
		}
	}

	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}
	}

	/// <summary>A fixed step of 1/60 s a frame.</summary>
	public static class Time
	{
		public static float time
		{
			get { return (float)Engine.s_time; }
		}

		public static float deltaTime
		{
			get { return (float)Engine.STEP; }
		}

		/// <summary>
		/// Fixed at 1 with no setter, unlike Unity, where scripts can change it.
		/// </summary>
		public static float timeScale
		{
			get { return 1; }
		}

		public static int frameCount
		{
			get { return Engine.s_frame; }
		}
	}

	public static class QualitySettings
	{
		private static int s_level;

		public static int GetQualityLevel()
		{
			return s_level;
		}

		/// <summary>
		/// Grows without limit here, unlike Unity, which stops at the highest defined quality
		/// level.
		/// </summary>
		public static void IncreaseLevel()
		{
			s_level++;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>java.util.Locale answered from this machine's current culture.</summary>
	public class AndroidJavaObject : IDisposable
	{
		private readonly CultureInfo m_culture;

		internal AndroidJavaObject(CultureInfo culture)
		{
			m_culture = culture;
		}

		public T Call<T>(string methodName)
		{
			string[] parts = m_culture.Name.Split('-');
			if (methodName == "getLanguage")
				return (T)(object)m_culture.TwoLetterISOLanguageName;
			if (methodName == "getCountry")
				return (T)(object)(parts.Length > 1 ? parts[parts.Length - 1].ToUpperInvariant() : string.Empty);
			throw new NotSupportedException(methodName);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly string m_className;

		public AndroidJavaClass(string className) : base(CultureInfo.CurrentCulture)
		{
			m_className = className;
		}

		public T CallStatic<T>(string methodName)
		{
			if (m_className == "java.util.Locale" && methodName == "getDefault")
				return (T)(object)new AndroidJavaObject(CultureInfo.CurrentCulture);
			throw new NotSupportedException(m_className + "." + methodName);
		}
	}
}
