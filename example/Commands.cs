using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// One line of a player's input: "tap [name]", "key escape", "wait seconds", or the name of a
	/// handler that a scene's button calls, with its argument.
	/// </summary>
	public static class Commands
	{
		public static void Run(string line)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
			{
				return;
			}
			string arg = w.Length > 1 ? w[1] : null;
			if (w[0] == "tap")
			{
				GameObject target = arg == null ? null : Find(arg);
				if (arg == null || target != null)
				{
					Player.Tap(target);
				}
			}
			else if (w[0] == "key" && arg == "escape")
			{
				Player.Press(KeyCode.Escape);
			}
			else if (w[0] == "wait" && arg != null)
			{
				Player.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			}
			else
			{
				Handler(w[0], arg);
			}
		}

		// A button press whose click calls the handler on the scene's script that has it.
		static void Handler(string name, string arg)
		{
			foreach (MonoBehaviour script in Player.Scripts)
			{
				MethodInfo m = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				ParameterInfo[] p = m == null ? null : m.GetParameters();
				if (p != null && p.Length == (arg == null ? 0 : 1))
				{
					object value = p.Length == 0 ? null : p[0].ParameterType == typeof(int) ? int.Parse(arg) : (object)Find(arg);
					Player.Tap(null, () => m.Invoke(script, p.Length == 0 ? null : new[] { value }));
					return;
				}
			}
			Player.Log("no handler " + name + (arg == null ? "" : " with an argument") + " in " + Player.Scene);
		}

		// The active object of that name that a tap can reach, else any object of that name (for a
		// handler's argument; a tap on one that doesn't show reaches nothing).
		public static GameObject Find(string name)
		{
			List<GameObject> named = Player.Objects.Where(o => o.name == name).ToList();
			GameObject go = named.FirstOrDefault(o => o.activeInHierarchy && Player.Handler<IPointerClickHandler>(o) != null)
				?? named.FirstOrDefault(o => o.activeInHierarchy) ?? named.FirstOrDefault();
			if (go == null)
			{
				Player.Log("no object named " + name);
			}
			return go;
		}

		public static Dictionary<GameObject, string[]> Snapshot()
		{
			return Player.Objects.ToDictionary(o => o, State);
		}

		// What the player sees change: objects shown or hidden, texts and sprites; for a new scene,
		// the texts on screen.
		public static IEnumerable<string> Changes(Dictionary<GameObject, string[]> before)
		{
			foreach (GameObject go in Player.Objects)
			{
				string[] now = State(go);
				string[] was = before.TryGetValue(go, out string[] state) ? state : new[] { now[0], go.activeInHierarchy ? "" : now[1], now[2] };
				if (was[0] != now[0])
				{
					yield return (now[0] == "True" ? "shown " : "hidden ") + Path(go);
				}
				if (was[1] != now[1])
				{
					yield return "text " + Path(go) + ": \"" + now[1].Replace("\n", "\\n") + "\"";
				}
				if (was[2] != now[2])
				{
					yield return "sprite " + Path(go) + ": " + now[2];
				}
			}
		}

		static string[] State(GameObject go)
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			return new[] { go.activeSelf.ToString(), text == null ? "" : text.text, image == null || image.sprite == null ? "" : image.sprite.name };
		}

		static string Path(GameObject go)
		{
			return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
		}
	}
}
