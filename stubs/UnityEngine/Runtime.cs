// Stand-in for the Unity engine: saved preferences, time, input, screen, application and scenes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Kept in memory; where the host names a file, read from it and written on Save.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static string File
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file != null && System.IO.File.Exists(file))
				{
					foreach (string[] f in System.IO.File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
					{
						values[f[0]] = f[1] == "f" ? (object)float.Parse(f[2], CultureInfo.InvariantCulture) : int.Parse(f[2], CultureInfo.InvariantCulture);
					}
				}
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (file != null)
			{
				System.IO.File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is float ? "f" : "i") + "\t" + ((System.IFormattable)kv.Value).ToString(null, CultureInfo.InvariantCulture)));
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }

		// Every frame is 1/60 s of real time.
		public static float deltaTime
		{
			get { return timeScale / 60f; }
		}
	}

	// What the host sets for the current frame.
	public static class Input
	{
		internal static KeyCode KeyDown;
		internal static bool MouseDown;
		internal static bool MouseUp;

		public static Vector3 mousePosition
		{
			// Fixed at the screen's centre in this stub, unlike Unity, where it follows the
			// pointer.
			get { return new Vector3(Screen.width / 2, Screen.height / 2, 0); }
		}

		public static bool GetKey(KeyCode key)
		{
			// True only in the frame Player.Press sets the key, whereas Unity's GetKey stays true
			// for every frame the key is held; GetKeyDown gets the same answer here.
			return key != KeyCode.None && key == KeyDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKey(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && MouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && MouseUp;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
		public static ScreenOrientation orientation { get; set; }
		public static int sleepTimeout { get; set; }
		internal static int[] PendingResolution;

		// As in Unity, the new size applies after the current frame.
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// The fullscreen flag and refresh rate are ignored in this stub.
			PendingResolution = new[] { width, height };
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; }

		// There is no browser here: the address is printed.
		public static void OpenURL(string url)
		{
			Player.OpenedUrls.Add(url);
			Player.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.QuitRequested = true;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner;
		internal System.Collections.IEnumerator Routine;
		internal int ResumeFrame;
		internal float ResumeTime;
		internal bool Stopped;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			Player.PendingScene = sceneName;
		}
	}
}
