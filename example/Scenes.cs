/*
 * Builds the objects of each scene when Player loads it. Register hands Player one builder per
 * scene name. Each builder makes a canvas, puts each script on its own root object, builds the
 * named hierarchy the scripts look up, and then calls Fill. Fill must come last, because Make
 * reuses objects and scripts by name or type before it makes new ones. Every object from New
 * carries an Image and a Text, so Commands' snapshots can report its sprite and text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NewYearName;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Builds the objects of each scene that the scripts look up, and fills the scripts' fields as
	/// the Unity scenes do, with blank placeholder art and placeholder texts.
	/// </summary>
	public static class Scenes
	{
		// The code that gives each item 1-16; item 16 opens the door (code 45).
		public static readonly int[] ItemCodes = { 0, 3, 15, 5, 8, 10, 12, 14, 17, 19, 26, 32, 38, 48, 40, 50, 1 };

		// Code buttons and room buttons that the scripts look up in each room's UI; "+" starts
		// hidden, as the scripts show it later.
		const string UIButtons = "0:-1 2:14+ 3:5+ 4:-2,-5+,20+ 5:-20,-3,-33,-34,-36,-37,-39,-40+ 6:-32+,-27,-29,-31 " +
			"9:-10+,-12+,-8+ 11:12+ 15:-53+ 16:-14+,-74+,-66,-68,-70,-72 17:-40+ 19:-26+,-28+ " +
			"21:-15,22+,-35,-37,-39,-41,-57+ 22:-14+,-48,-50,-52,-54,-64+ 23:-51,-53,-55,-57,-59+ 24:-17+,-19+,-30+ " +
			"25:-21,-22,-23,-24,-35,-38+ 26:-41,-42,-43,-44+ 27:-45 29:-58+ 32:-36+ 39:-16+";

		/// <summary>
		/// Rooms 0-3 are the four walls and turn into each other; every room from 4 up zooms out to
		/// r % 4, so room 22 leads back to wall 2.
		/// </summary>
		const int RoomCount = 40;

		public static void Register()
		{
			// A builder runs only from Player.Load, at the end of the frame in which
			// SceneManager.LoadScene was called.
			Player.Register("NYTitle", BuildTitle);
			Player.Register("NYRoom", BuildRoom);
			Player.Register("NYInter", BuildInter);
		}

		static void BuildTitle()
		{
			GameObject canvas = Begin();
			TitleScript title = Script<TitleScript>();
			Script<HowToScript>();
			title.ButtonOff = new Color(1, 1, 1, 0.5f);
			title.ButtonOn = new Color(1, 1, 1, 1);
			// Each name in sizes is followed by the length its array field gets, so "KeyPos 3"
			// gives three entries and "GouseiFalseObj 0" an empty array.
			Fill(canvas, "KaizouButton 4 ColorButton 4 YubiPos 4 KeyPos 3 GouseiFalseObj 0 LUTTexture 0",
				"OuitImageObj StartButtonObj ButtonSet NewGameChuuiObj LoadGameChuuiObj OmakeSetumeiObj MacSplashObj");
		}

		static void BuildInter()
		{
			GameObject canvas = Begin();
			Script<InterScript>();
			New("AdfurikunMovieInterstitialUtility", null).AddComponent<AdfurikunMovieInterstitialUtility>();
			Fill(canvas, "", "");
		}

		static void BuildRoom()
		{
			GameObject canvas = Begin();
			GameObject cam = New("Main Camera", null);
			// Unity's Camera.main looks for this tag, and Make fills every Camera field from
			// Camera.main.
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			Script<GuiManager>();
			Script<ChangeRoom>();
			ItemBox itemBox = Script<ItemBox>();
			Script<SoundScript>();
			PuzzleScript puzzle = Script<PuzzleScript>();
			Script<HintScript>();
			Script<UnityAds>();
			Script<EndPanelScript>();
			Script<ChangeWide>();
			Script<TextController>();
			GameObject ad = New("AdfuriNative", null);
			ad.AddComponent<AdfurikunSampleC>();
			ad.AddComponent<SetNativeAd>();

			GameObject rooms = New("RoomSpriteObj", canvas);
			GameObject ui = New("UIRootObj", canvas);
			ui.AddComponent<DragMove>();
			GameObject puzzleObj = New("PuzzleObj", canvas);
			GameObject eff = New("EffPosObj", canvas);
			// "4:-2,-5+,20+" becomes key 4 with the text "-2,-5+,20+"; the loop below splits it at
			// the commas. A room listed twice would make ToDictionary throw.
			Dictionary<int, string> buttons = UIButtons.Split(' ').Select(s => s.Split(':')).ToDictionary(s => int.Parse(s[0]), s => s[1]);
			for (int r = 0; r < RoomCount; r++)
			{
				GameObject room = New(r.ToString(), rooms);
				foreach (string piece in RoomPieces(r))
				{
					New(piece, room);
				}
				GameObject roomUi = New(r.ToString(), ui);
				foreach (string b in buttons.TryGetValue(r, out string list) ? list.Split(',') : new string[0])
				{
					// "-5+" makes a button named "-5" that starts hidden.
					Button(b.TrimEnd('+'), roomUi, "Untagged").SetActive(!b.EndsWith("+"));
				}
				// A wall's R button goes to (r + 1) % 4 and its L button to (r + 3) % 4, so wall 0
				// has R "1" and L "3". It zooms to r + 4, r + 8 and so on below 40, so wall 2 gets
				// nine buttons, 6 to 38.
				if (r < 4)
				{
					Button(((r + 1) % 4).ToString(), roomUi, "R");
					Button(((r + 3) % 4).ToString(), roomUi, "L");
					for (int n = r + 4; n < RoomCount; n += 4)
					{
						// For wall 2, "14" already exists from UIButtons, so Button returns it
						// hidden and "Untagged" rather than making a Zoom button.
						Button(n.ToString(), roomUi, "Zoom");
					}
				}
				else
				{
					Button((r % 4).ToString(), roomUi, "Out");
				}
				// PuzzleObj and EffPosObj also get one child per room, named by its number like
				// the room's sprite and UI objects.
				New(r.ToString(), puzzleObj);
				New(r.ToString(), eff);
			}

			GameObject front = New("FrontChangeWide", canvas);
			front.AddComponent<GuiButtonScript>();
			for (int i = 0; i < 5; i++)
			{
				// Fill later names the ItemBoxObj array elements "ItemBoxObj0" to "ItemBoxObj4",
				// so Make finds these slots instead of making new ones.
				GameObject slot = New("ItemBoxObj" + i, front);
				Effects(New("ItemImage", slot));
				New("UseImage", slot).SetActive(false);
			}
			Effects(New("GetItemImage", front)).SetActive(false);

			// Entry 0 is the empty sprite and entries 1-16 are "Item1" to "Item16": 17 entries in
			// all, matching the 17 entries of ItemCodes.
			itemBox.ItemSprite = new[] { new Sprite("Empty") }.Concat(Enumerable.Range(1, 16).Select(i => new Sprite("Item" + i))).ToArray();
			itemBox.GetItemButtonNum = ItemCodes;
			Sprite[] wheel = Enumerable.Range(0, 12).Select(i => new Sprite("Wheel" + i)).ToArray();
			// This has to come before Fill, which fills only null fields, so every Sprite[] field
			// of PuzzleScript keeps this one shared 12-sprite array.
			foreach (FieldInfo f in typeof(PuzzleScript).GetFields().Where(f => f.FieldType == typeof(Sprite[])))
			{
				f.SetValue(puzzle, wheel);
			}
			string sizes = "PanelObj 12 CSHouseButton 4 CSHouseButtonObj 4 ItemBoxObj 5 ItemBoxPosImage 5 ItemBoxPosObj 5 " +
				"AudioClipSound 25 EffObj 6 LanguageText 4 LanguageJ 4 LanguageE 4 RootRoomObj 0 RootUIObj 0 JikkenRoom 0 JikkenUI 0";
			string[] wheels = "Pre 4 Love 4 Ice 3 Esp 7 Ame 5 Day 3 HH 3 Tokei 2 Cup 9 H 7 White 5".Split(' ');
			for (int i = 0; i < wheels.Length; i += 2)
			{
				// The pair "Pre 4" appends "CSPre 4 CSPreImage 4", so both arrays get four
				// entries.
				sizes += " CS" + wheels[i] + " " + wheels[i + 1] + " CS" + wheels[i] + "Image " + wheels[i + 1];
			}
			Fill(canvas, sizes, "OuitImageObj HintPanel NetChuuiObj ItemBoxFulObj EndPanelObj EndImageObj EndImageBGObj " +
				"BlackImage PanelObj CSHouseButtonObj EffObj BGImage DebugObj");
		}

		// Every room has the pieces "A" to "T"; some have the numbered or lettered pieces that the
		// room checks look up.
		static IEnumerable<string> RoomPieces(int r)
		{
			// 'A' is 65, so the 20 codes give the letters "A" to "T".
			IEnumerable<string> pieces = Enumerable.Range('A', 20).Select(c => ((char)c).ToString());
			if (r == 0)
			{
				pieces = pieces.Concat(Enumerable.Range(0, 27).Select(i => i.ToString()));
			}
			string prefix = r == 22 ? "X" : "Z";
			string digits = r == 16 ? "3201" : "0123";
			if (r == 16 || r == 21 || r == 22 || r == 23)
			{
				// The prefix is repeated i + 1 times before the i-th digit: room 21 gets "Z0",
				// "ZZ1", "ZZZ2", "ZZZZ3", room 22 gets "X0" to "XXXX3", and room 16 gets "Z3",
				// "ZZ2", "ZZZ0", "ZZZZ1".
				pieces = pieces.Concat(digits.Select((d, i) => new string(prefix[0], i + 1) + d));
			}
			return pieces;
		}

		static GameObject Effects(GameObject image)
		{
			foreach (string e in new[] { "ItemAttackEff", "ItemElecEff", "ItemFireSmall" })
			{
				New(e, image).SetActive(false);
			}
			// The image is returned, so a call can be chained with SetActive.
			return image;
		}

		static GameObject Begin()
		{
			return New("CanvasObj", null);
		}

		static T Script<T>() where T : MonoBehaviour, new()
		{
			GameObject go = New(typeof(T).Name, null);
			// The AudioSource goes on before the script, so a script that asks for
			// GetComponent<AudioSource>, as SoundScript does, finds one.
			go.AddComponent<AudioSource>();
			return go.AddComponent<T>();
		}

		// A placeholder object with a blank sprite named after it, and a text.
		static GameObject New(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.SetParent(parent.transform);
			}
			// Each object's placeholder sprite carries the object's own name, and that name is
			// what a sprite change reports.
			go.AddComponent<Image>().sprite = new Sprite(name);
			go.AddComponent<Text>();
			return go;
		}

		// A room or code button, named by its room number or by its code as a negative number.
		static GameObject Button(string name, GameObject roomUi, string tag)
		{
			// When a child of that name already exists, it is returned as it is, keeping its tag,
			// sprite and shown state.
			if (roomUi.transform.Find(name) != null)
			{
				return roomUi.transform.Find(name).gameObject;
			}
			GameObject go = New(name, roomUi);
			go.GetComponent<Image>().sprite = new Sprite("Waku");
			go.tag = tag;
			return go;
		}

		/// <summary>
		/// Fills each script's empty public fields as the Inspector would: objects are found by the
		/// field's name or made under the canvas, arrays get two entries unless sizes names another
		/// count, links point at the scene's script of that type. Objects named in hidden start
		/// hidden.
		/// </summary>
		static void Fill(GameObject canvas, string sizes, string hidden)
		{
			// Names and counts alternate; s.Length / 2 drops an unpaired name at the end, and a
			// name given twice makes ToDictionary throw.
			string[] s = sizes.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Dictionary<string, int> size = Enumerable.Range(0, s.Length / 2).ToDictionary(i => s[2 * i], i => int.Parse(s[2 * i + 1]));
			// ToList matters because Make calls New, which adds to Player.Objects while the
			// scripts are being walked.
			foreach (MonoBehaviour script in Player.Scripts.ToList())
			{
				// Value-type fields such as int or Color come back boxed and never null, so they
				// are never filled. Fields a builder set earlier are left as they are.
				foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
				{
					Type t = f.FieldType;
					if (t.IsArray)
					{
						int n = size.TryGetValue(f.Name, out int count) ? count : 2;
						Array a = Array.CreateInstance(t.GetElementType(), n);
						for (int i = 0; i < n; i++)
						{
							// A string array gets "Name 0", "Name 1", and so on. Any other element
							// is made under the name plus its index, for example "EffObj0" to
							// "EffObj5".
							a.SetValue(t == typeof(string[]) ? f.Name + " " + i : Make(t.GetElementType(), f.Name + i, canvas), i);
						}
						f.SetValue(script, a);
					}
					else
					{
						f.SetValue(script, Make(t, f.Name, canvas));
					}
				}
			}
			foreach (string h in hidden.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				// A name matches only itself or itself followed by digits, so "PanelObj" hides
				// "PanelObj" to "PanelObj11", and "EffObj" does not hide "EffPosObj". This runs
				// after every field is filled, so it also reaches objects that Fill itself made.
				foreach (GameObject go in Player.Objects.Where(o => o.name.StartsWith(h) && o.name.Substring(h.Length).All(char.IsDigit)))
				{
					go.SetActive(false);
				}
			}
		}

		static object Make(Type t, string name, GameObject canvas)
		{
			if (typeof(MonoBehaviour).IsAssignableFrom(t))
			{
				// A link gets the first script that is an instance of the field's type, or null if
				// the scene has none.
				return Player.Scripts.FirstOrDefault(t.IsInstanceOfType);
			}
			if (t == typeof(Sprite))
			{
				return new Sprite(name);
			}
			if (t == typeof(AudioClip))
			{
				return new AudioClip(name);
			}
			if (t == typeof(Camera))
			{
				return Camera.main;
			}
			if (t == typeof(int) || t == typeof(string) || t == typeof(Texture))
			{
				return t == typeof(int) ? 0 : null;
			}
			// The name is searched across the whole scene, hidden objects included, so a field
			// named like an object built earlier, such as "PuzzleObj", gets that object.
			GameObject go = Player.Objects.Find(o => o.name == name) ?? New(name, canvas);
			if (t == typeof(GameObject))
			{
				return go;
			}
			if (t == typeof(RectTransform))
			{
				// GameObject's constructor always makes a RectTransform, so this value fits the
				// field.
				return go.transform;
			}
			if (t == typeof(AudioSource))
			{
				return go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
			}
			return t == typeof(Text) ? go.GetComponent<Text>() : (object)go.GetComponent<Image>();
		}
	}
}
