// Stand-in for the Unity engine: the player's own part. It holds the loaded scene's objects,
// runs the frames (Awake, Start, Update, then the coroutines) and passes on the input that the
// host sets for a frame. The host registers a builder for each scene name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static Action<string> Log = Console.WriteLine;
		public static string Scene { get; private set; }
		public static int Frame { get; private set; }
		public static bool QuitRequested { get; internal set; }
		internal static string PendingScene;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		public static IEnumerable<MonoBehaviour> Scripts
		{
			get { return Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>(); }
		}

		public static string PrefsFile
		{
			get { return PlayerPrefs.File; }
			set { PlayerPrefs.File = value; }
		}

		public static RuntimePlatform Platform
		{
			get { return Application.platform; }
			set { Application.platform = value; }
		}

		public static SystemLanguage SystemLanguage
		{
			get { return Application.systemLanguage; }
			set { Application.systemLanguage = value; }
		}

		public static NetworkReachability Reachability
		{
			get { return Application.internetReachability; }
			set { Application.internetReachability = value; }
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void Register(string sceneName, Action build)
		{
			builders[sceneName] = build;
		}

		// Back to a fresh start of the program, with empty preferences.
		public static void Reset()
		{
			Objects.Clear();
			coroutines.Clear();
			OpenedUrls.Clear();
			Errors.Clear();
			PlayerPrefs.File = null;
			Scene = PendingScene = null;
			Frame = 0;
			Time.time = 0;
			Time.timeScale = 1;
			QuitRequested = false;
			SetScreen(1080, 1920);
			Screen.PendingResolution = null;
			Platform = RuntimePlatform.LinuxPlayer;
			SystemLanguage = SystemLanguage.English;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		// One frame; input runs where the event system would, before the scripts' Update.
		public static void Step(Action input = null)
		{
			Frame++;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts.ToList();
			foreach (MonoBehaviour s in scripts.Where(s => !s.Awoken && s.gameObject.activeInHierarchy))
			{
				s.Awoken = true;
				Call(s, "Awake");
			}
			foreach (MonoBehaviour s in scripts.Where(s => s.Awoken && !s.Started && s.isActiveAndEnabled))
			{
				s.Started = true;
				Call(s, "Start");
			}
			if (input != null)
			{
				Guard("input", input);
			}
			foreach (MonoBehaviour s in scripts.Where(s => s.Started && s.isActiveAndEnabled))
			{
				Call(s, "Update");
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.Stopped || !c.Owner.isActiveAndEnabled)
				{
					coroutines.Remove(c);
				}
				else if (Frame >= c.ResumeFrame && Time.time >= c.ResumeTime)
				{
					Advance(c);
				}
			}
			Input.KeyDown = KeyCode.None;
			Input.MouseDown = Input.MouseUp = false;
			if (Screen.PendingResolution != null)
			{
				SetScreen(Screen.PendingResolution[0], Screen.PendingResolution[1]);
				Screen.PendingResolution = null;
			}
			if (PendingScene != null)
			{
				Load();
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60) && !QuitRequested; i++)
			{
				Step();
			}
		}

		// A key pressed for one frame.
		public static void Press(KeyCode key)
		{
			Input.KeyDown = key;
			Step();
		}

		// A press in one frame and a release in the next, given to the pointer handlers above the
		// target; a drag ends without a click. A button's click runs with the release. As the event
		// system hits nothing inactive, a target that doesn't show gets none: the tap lands on the screen.
		public static void Tap(GameObject target, Action click = null, bool drag = false)
		{
			if (target != null && !target.activeInHierarchy)
			{
				Log(target.name + " doesn't show");
				target = null;
			}
			PointerEventData data = new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = target } };
			Input.MouseDown = true;
			Step(() =>
			{
				if (target != null)
				{
					Handler<IPointerDownHandler>(target)?.OnPointerDown(data);
				}
			});
			Input.MouseUp = true;
			Step(() =>
			{
				if (target != null && drag)
				{
					Handler<IEndDragHandler>(target)?.OnEndDrag(data);
				}
				else if (target != null)
				{
					Handler<IPointerClickHandler>(target)?.OnPointerClick(data);
				}
				click?.Invoke();
			});
		}

		public static T Handler<T>(GameObject go) where T : class
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				T h = t.gameObject.GetComponent<T>();
				if (h != null)
				{
					return h;
				}
			}
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { Owner = owner, Routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more = false;
			Guard(c.Owner.GetType().Name + " coroutine", () => more = c.Routine.MoveNext());
			if (!more)
			{
				coroutines.Remove(c);
				return;
			}
			WaitForSeconds wait = c.Routine.Current as WaitForSeconds;
			c.ResumeFrame = Frame + 1;
			c.ResumeTime = wait == null ? 0 : Time.time + wait.Seconds;
		}

		static void Call(MonoBehaviour s, string message)
		{
			MethodInfo m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
			{
				Guard(s.GetType().Name + "." + message, () => m.Invoke(s, null));
			}
		}

		// As in Unity, an exception is logged and the frame goes on.
		static void Guard(string where, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				string error = inner.GetType().Name + " in " + where + ": " + inner.Message;
				Errors.Add(error);
				Log(error);
			}
		}

		static void Load()
		{
			string sceneName = PendingScene;
			PendingScene = null;
			if (!builders.TryGetValue(sceneName, out Action build))
			{
				Log("Scene '" + sceneName + "' couldn't be loaded: it is not part of this build");
				return;
			}
			Objects.Clear();
			coroutines.Clear();
			Scene = sceneName;
			build();
		}
	}
}
