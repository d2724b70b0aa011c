using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
	/// <summary>
	/// Starts the title scene and plays one command a line from standard input, printing what each
	/// changed. Optional arguments: the file that keeps the saved preferences, the platform to play
	/// as (Android, IPhonePlayer) and "offline" for no network.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			foreach (string arg in args)
			{
				if (arg == "offline")
				{
					Player.Reachability = NetworkReachability.NotReachable;
				}
				else if (Enum.IsDefined(typeof(RuntimePlatform), arg))
				{
					Player.Platform = Enum.Parse<RuntimePlatform>(arg);
				}
				else
				{
					Player.PrefsFile = arg;
				}
			}
			Scenes.Register();
			SceneManager.LoadScene("NYTitle");
			Play(() => Player.Step());
			string line;
			while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
			{
				Play(() => Commands.Run(line));
			}
			if (!Player.QuitRequested)
			{
				Application.Quit();
			}
		}

		// Runs the command and one second of frames, then prints the changes.
		static void Play(Action command)
		{
			string scene = Player.Scene;
			Dictionary<GameObject, string[]> before = Commands.Snapshot();
			command();
			Player.Run(1);
			if (Player.Scene != scene)
			{
				Console.WriteLine("scene " + Player.Scene);
				before = new Dictionary<GameObject, string[]>();
			}
			foreach (string change in Commands.Changes(before))
			{
				Console.WriteLine(change);
			}
		}
	}
}
