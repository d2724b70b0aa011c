using System;
using System.Linq;
using Example;
using NewYearName;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Each test starts the program afresh with the example's scenes and plays them as a player
	/// does; no script may throw on the way.
	/// </summary>
	public abstract class Play : IDisposable
	{
		protected Play()
		{
			Player.Reset();
			Player.Log = s => { };
			Scenes.Register();
		}

		public void Dispose()
		{
			Assert.Empty(Player.Errors);
		}

		protected static void Load(string scene)
		{
			SceneManager.LoadScene(scene);
			Player.Step();
			Player.Step();
		}

		// NYRoom from the saved values given as "NazoFlag3=1", through the opening text.
		protected static void Room(params string[] saved)
		{
			Save(saved);
			Load("NYRoom");
			Run("tap", "tap", "wait 0.6");
		}

		protected static void Save(params string[] saved)
		{
			foreach (string s in saved)
			{
				PlayerPrefs.SetInt(Key(s.Split('=')[0]), int.Parse(s.Split('=')[1]));
			}
		}

		protected static void Run(params string[] lines)
		{
			foreach (string line in lines)
			{
				Commands.Run(line);
			}
		}

		// A key of the game's save: "NazoFlag3" stands for "NazoFlagNewYearSaveName3".
		protected static string Key(string name)
		{
			string digits = new string(name.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
			return name.Substring(0, name.Length - digits.Length) + "NewYearSaveName" + digits;
		}

		protected static int Saved(string name)
		{
			return PlayerPrefs.GetInt(Key(name), 0);
		}

		protected static GameObject Obj(string name)
		{
			return Commands.Find(name);
		}

		protected static bool Shown(string name)
		{
			return Obj(name).activeSelf;
		}

		protected static string Text(string name)
		{
			return Obj(name).GetComponent<Text>().text;
		}

		protected static string Sprite(GameObject go)
		{
			return go.GetComponent<Image>().sprite.name;
		}

		protected static T Script<T>()
		{
			return Player.Scripts.OfType<T>().First();
		}

		protected static GuiManager Gui
		{
			get { return Script<GuiManager>(); }
		}

		protected static int Flag(int f)
		{
			return Script<ChangeRoom>().NazoFlag[f];
		}

		// A piece of room r, or a button of room r's UI.
		protected static GameObject Piece(int r, string name)
		{
			return Gui.RoomObj[r].transform.Find(name).gameObject;
		}

		protected static GameObject Button(int r, string name)
		{
			return Gui.RoomUIObj[r].transform.Find(name).gameObject;
		}
	}
}
