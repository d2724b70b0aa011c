/*
 * Runs the scene's room navigation for a puzzle game. Awake builds two index-aligned arrays, one
 * from the room sprite root and one from the UI root, and the game then shows one room at a time
 * by index. Button objects route input by their names: a non-negative name is a room index, which
 * is stored in NazoFlag[0] and saved to PlayerPrefs. A negative name becomes a puzzle code; it is
 * checked against held items and then handed to ChangeRoom and ItemBox. Room transitions (slide,
 * zoom in, zoom out) move rooms and the puzzle object under a front canvas while they animate, and
 * the isMove flag blocks button input until the move is done. Update counts taps and play time
 * into PlayerPrefs and handles the Escape quit prompt and the ending.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace NewYearName
{
	/// <summary>
	/// One component holds the room arrays, the input lock and every transition and puzzle-check
	/// coroutine, so they all share its fields.
	/// </summary>
	public class GuiManager : MonoBehaviour
	{
		/// <summary>
		/// True while SetQuitAgain runs. A second Escape or back press in that window leaves the
		/// scene instead of opening the prompt again.
		/// </summary>
		private bool isQuit = false;
		/// <summary>
		/// Holds the handle that StartCoroutine returns in SetQuit.
		/// </summary>
		private Coroutine QuitCoroutine;

		/// <summary>
		/// Image that SetQuitAgain fades in and out as the quit prompt.
		/// </summary>
		public GameObject OuitImageObj;

		public GameObject[] RootRoomObj;
		public GameObject[] RootUIObj;

		public GameObject[] JikkenRoom;
		public GameObject[] JikkenUI;

		public int RoomNum = 1;

		public GameObject UIRootObj;
		public GameObject	TextUiObj;

		/// <summary>
		/// Input lock. SetRoom, PushButton and PushModoruButton do nothing while it is false. Each
		/// transition wrapper clears it before starting its coroutine, and the coroutine sets it
		/// back at the end.
		/// </summary>
		public bool isMove = true;

		public GameObject CanvasObj;
		public GameObject RoomSpriteObj;
		public GameObject PuzzleObj;

		/// <summary>
		/// Filled in Awake from the children of RoomSpriteObj, so room N is the Nth child in
		/// hierarchy order.
		/// </summary>
		public GameObject[] RoomObj;
		/// <summary>
		/// Indexed the same way as RoomObj. Loops use RoomObj.Length to index this array, so
		/// UIRootObj needs at least as many children as RoomSpriteObj.
		/// </summary>
		public GameObject[] RoomUIObj;

		public ChangeRoom LinkChangeRoom;
		public ItemBox LinkItemBox;
		public SoundScript LinkSoundScript;
		public PuzzleScript LinkPuzzleScript;
		public TextController LinkTextController;
		public EndPanelScript LinkEndPanelScript;

		/// <summary>
		/// Its children are named by room index, so SetRoom and SetStartRoom can find a room's
		/// effect anchor from the number as a string.
		/// </summary>
		public GameObject EffPosObj;

		/// <summary>
		/// Notice shown when a pickup finds the box full. isMove stays false until
		/// PushItemBoxFullButton hides it.
		/// </summary>
		public GameObject ItemBoxFulObj;

		public GameObject ImageCamera;

		public Texture[] LUTTexture;
		public Texture LUTNight;

		public GameObject WarpEffObj;

		public GameObject ModelRootObj;
		/// <summary>
		/// Camera and mask for the raycast in CoSetRoomZoom, which finds the point the zoom grows
		/// out of.
		/// </summary>
		public Camera CanvasCamera;
		public LayerMask CanvasMask;
		/// <summary>
		/// Temporary parent for rooms and the puzzle object while a transition animates. Afterwards
		/// they are moved back under RoomSpriteObj and CanvasObj.
		/// </summary>
		public GameObject FrontCanvasObj;

		public GameObject TestObj;

		/// <summary>
		/// Starts at -1 so that the first SetTimeText call always counts as a new second and saves.
		/// </summary>
		public int OldSec = -1;

		/// <summary>
		/// Set when an item sound or a check coroutine has already handled audio. SetRoom then
		/// skips the plain movement sound.
		/// </summary>
		public bool isSoundUseItem = false;

		/// <summary>
		/// Read from PlayerPrefs. 0 means the BGM is played.
		/// </summary>
		public int PlayBGM;
		public AudioSource BGMAudioSource;

		/// <summary>
		/// In the shown code it is appended only to the key written by CoMiniGame.
		/// </summary>
		public string SaveDataName = "ChristmasHouse";

		public GameObject EndImageObj;
		public GameObject EndImageBGObj;
		public GameObject EndFalsObjA;
		public GameObject EndFalsObjB;
		public GameObject EndFalsObjC;
		public GameObject EndReturnMenu;

		/// <summary>
		/// Changes Escape from opening the quit prompt to loading NYInter directly.
		/// </summary>
		public bool isEnding = false;

		public Text ItemBoxFullObjText;

		public string[] ItemBoxFullText;

		/// <summary>
		/// Index into ItemBoxFullText: 0 selects the Japanese entry and 1 the English one.
		/// </summary>
		public int Language = 0;

		public int TapCount;

		/// <summary>
		/// Set by CoTextControllEnd and cleared by CoOpenDoorSound. Only while it is true does
		/// Update count taps and time.
		/// </summary>
		public bool isTapStart = false;
		public Text TapText;

		public float TimeCount;
		public Text TimeText;

		public GameObject DebugObj;

		public bool isDebug = false;

		public Sprite BlackSplite;
		public GameObject BGImageObj;

		/// <summary>
		/// Its world x position sets how far slide transitions travel.
		/// </summary>
		public GameObject HashiObj;

		/// <summary>
		/// Room index from before the last non-negative SetRoom. The slide and zoom-out coroutines
		/// use it to find the room being left.
		/// </summary>
		public int OldA;

		public SetNativeAd LinkSetNativeAd;

        private string SaveName = "NewYearSaveName"; //ここはパズルネームが入る必要はない


        /// <summary>
        /// Builds the room arrays before any Start runs, so other components can index RoomObj in
        /// their own Start.
        /// </summary>
        void Awake ()
		{
			// Puts the time scale back to 1 in case a previous scene paused the game.
			Time.timeScale = 1;

			int colInt = PlayerPrefs.GetInt ("Color" + SaveName, 0);
			if (colInt == 0) {
			} else {
			}


			// Both arrays are sized to their root's direct child count.
			RoomObj = new GameObject[RoomSpriteObj.transform.childCount];
			RoomUIObj = new GameObject[UIRootObj.transform.childCount];

			int c = 0;
			// Enumerating a Transform visits its direct children in sibling order, which fixes
			// each room's index. Later changes to sibling order do not change these arrays.
			foreach (Transform child in RoomSpriteObj.transform) {
				RoomObj[c] = child.gameObject;
				c++;
			}

			c = 0;
			foreach (Transform child in UIRootObj.transform) {
				RoomUIObj[c] = child.gameObject;
				c++;
			}


			// Every puzzle panel starts hidden. SetRoom and SetStartRoom show only the one whose
			// name matches the room.
			foreach (Transform child in PuzzleObj.transform) {
				child.gameObject.SetActive (false);
			}
			// Every room object with an Image starts in its "A" state.
			ResetRoom(RoomSpriteObj);
		}


		/// <summary>
		/// Loads the saved settings and prepares the UI after Awake has built the room arrays.
		/// </summary>
		void Start ()
		{
			PlayerPrefs.SetInt ("GameType" + SaveName, 0);

			YokowakuObj.SetActive(true);
			YokowakuObj2.SetActive(true);

			// BGM starts only when the saved setting is 0 (the default).
			PlayBGM = PlayerPrefs.GetInt ("PlayBGM", 0);

			Language = PlayerPrefs.GetInt ("Language", 0);

			if (PlayBGM == 0) {
				BGMAudioSource.Play();
			}

			if (isDebug) {
				DebugObj.SetActive (true);
			} else {
				DebugObj.SetActive (false);
			}

			// Makes the frame sprites transparent under the UI and effect roots.
			SetStart (0);

			// SetText must run before SetLanguageChangeObj, because that method indexes the array
			// SetText creates.
			SetText ();

			SetLanguageChangeObj ();

			// One zoom origin per room index, so room numbers must stay below 100. It is allocated
			// here rather than declared with a value, and no transition can run before Start.
			ZoomHitPos = new Vector3[100];
		}


		void Update ()
		{
			// GetKey is true on every frame the key is held. The isQuit check stops the prompt
			// coroutine from starting again each frame.
			if (Input.GetKey (KeyCode.Escape) && !isEnding) {
				if (!isQuit) {
					SetQuit ();
				}
			} else if (Input.GetKey (KeyCode.Escape) && isEnding) {
				SceneManager.LoadScene("NYInter");
			}

			// Counting only starts once the opening text has ended, through CoTextControllEnd.
			if (isTapStart) {
				if (Input.GetMouseButtonUp(0)) {
					SetTapCount (1);
				}

				TimeCount += Time.deltaTime;
				SetTimeText (TimeCount);
			}
		}

		/// <summary>
		/// Splits seconds into h:m:s. For example, t = 3725 gives h = 1, rest 125, min = 2 and
		/// sec = 5.
		/// </summary>
		public void SetTimeText (float t)
		{
			int h = (int)(t / 3600);
			float rest = t % 3600;
			int min = (int)(rest / 60);
			int sec = (int)(rest % 60);

			// Saving only when the whole-second value changes limits the PlayerPrefs writes to
			// about one per second. The saved value is the TimeCount field, written to both the
			// main key and the backup key.
			if (OldSec != sec) {
				PlayerPrefs.SetFloat ("TimeCount" + SaveName, TimeCount);
				PlayerPrefs.SetFloat ("TimeCountBak" + SaveName, TimeCount);
				if (isDebug) {
					TimeText.text = "Time " + h.ToString () + ":" + min.ToString () + ":" + sec.ToString ();
				}
				OldSec = sec;
			}
		}

		/// <summary>
		/// The amount can be negative. PushModoruButton passes -1 to cancel the +1 that Update adds
		/// for the same mouse release while counting is on.
		/// </summary>
		public void SetTapCount (int a)
		{
			TapCount += a;
			TapText.text = "Tap : " + TapCount.ToString ();
			PlayerPrefs.SetInt ("TapCount" + SaveName, TapCount);
			PlayerPrefs.SetInt ("TapCountBak" + SaveName, TapCount);
		}

		/// <summary>
		/// Index 0 holds the Japanese text and index 1 the English text, matching the values
		/// Language can take.
		/// </summary>
		private void SetText ()
		{
			ItemBoxFullText = new string[2];
			ItemBoxFullText [0] = "アイテムボックスが\nいっぱいです。";
			ItemBoxFullText [1] = "The item box is full.";
		}

		/// <summary>
		/// Language values outside 0 and 1 throw IndexOutOfRangeException here.
		/// </summary>
		private void SetLanguageChangeObj ()
		{
			ItemBoxFullObjText.text = ItemBoxFullText [Language];
		}

		/// <summary>
		/// The first press opens the quit prompt. A press while the prompt is still fading, which
		/// takes three seconds, loads NYInter.
		/// </summary>
		public void PushModoruButton() {
			if (isMove) {
				SetTapCount (-1);
				LinkSoundScript.PlaySound (0, 1);
				if (!isQuit) {
					SetQuit ();
				} else {
					SetSceneLoad ();
				}
			}
		}

		public void SetReturnTitle() {
			SetSceneLoad ();
		}

		public void SetSceneLoad ()
		{
			SceneManager.LoadScene ("NYInter");
		}

		//ネイティブ広告
		public void SetColseNativeAd ()
		{

		}

		//ネイティブ広告
		public void SetOpenNativeAd (int a)
		{

		}

		/// <summary>
		/// Hides the frame sprites under both roots by setting their alpha to zero. They stay
		/// active.
		/// </summary>
		public void SetStart(int a) {

			WakuKeshi (UIRootObj, "Waku");
			WakuKeshi (EffPosObj, "Waku");
		}

		public void StartOpenPuzzle ()
		{
		}

		/// <summary>
		/// Shows only the room saved in NazoFlag[0], along with its UI, its effect anchor and its
		/// puzzle panel. The UI root is left hidden here.
		/// </summary>
		public void SetStartRoom() {
			for(int i = 0; i < RoomObj.Length; i++) {
				RoomObj [i].SetActive (false);
				RoomUIObj [i].SetActive (false);
			}


			RoomObj [LinkChangeRoom.NazoFlag [0]].SetActive (true);
			RoomUIObj [LinkChangeRoom.NazoFlag [0]].SetActive (true);

			UIRootObj.SetActive (false);

			ChildFalse (EffPosObj);
			// The room number as a string matches the child names under EffPosObj and the puzzle
			// root.
			string fl = LinkChangeRoom.NazoFlag [0].ToString ();
			if (EffPosObj.transform.Find (fl) != null) {
				EffPosObj.transform.Find (fl).gameObject.SetActive (true);
				LinkChangeRoom.SetEff (EffPosObj.transform.Find (fl).gameObject, 0);
			}

			if (LinkPuzzleScript.PuzzleObj.transform.Find (fl) != null) {
				LinkPuzzleScript.PuzzleObj.transform.Find (fl).gameObject.SetActive (true);
			}
		}

		/// <summary>
		/// Deactivates only the direct children. Deeper objects keep their own active state but are
		/// hidden through their parent.
		/// </summary>
		private void ChildFalse (GameObject go)
		{
			foreach (Transform child in go.transform) {
				child.gameObject.SetActive (false);
			}
		}

		/// <summary>
		/// Walks the hierarchy depth-first and makes every Image whose sprite is named "Waku" fully
		/// transparent. The name argument is only passed down the recursion. Every child with an
		/// Image needs a sprite, because the sprite's name is read.
		/// </summary>
		private void WakuKeshi (GameObject go, string name)
		{
			foreach (Transform child in go.transform) {
				if (child.gameObject.GetComponent<Image> () != null) {
					if (child.gameObject.GetComponent<Image> ().sprite.name == "Waku") {
						child.gameObject.GetComponent<Image> ().color = new Color (1, 1, 1, 0);
					}
				}
				if (child.childCount > 0) {
					WakuKeshi (child.gameObject, name);
				}
			}
		}

		/// <summary>
		/// For each descendant that has an Image, activates it when it is named "A" and deactivates
		/// it otherwise. Objects without an Image keep their state. The method still recurses into
		/// deactivated children.
		/// </summary>
		private void ResetRoom (GameObject go)
		{
			foreach (Transform child in go.transform) {
				if (child.gameObject.GetComponent<Image> () != null) {
					if (child.gameObject.name == "A") {
						child.gameObject.SetActive (true);
					} else {
						child.gameObject.SetActive (false);
					}
				}
				if (child.childCount > 0) {
					ResetRoom (child.gameObject);
				}
			}
		}

		public void SetMuteFalse ()
		{
			if (PlayBGM == 0) {
			}
		}

		public void PushButton(GameObject go) {
			if (isMove) {
				SetRoom (go);
				if (PlayBGM == 0) {
				}
			}
		}


		public void SetNativeRoom (int start)
		{
			if (start == 0 && LinkChangeRoom.NazoFlag [0] == 1) {
			}
		}

		/// <summary>
		/// Routes a button by its name. For example, "5" moves to room 5 with a transition chosen
		/// by the button's tag, while "-20" becomes puzzle code 20. Code 20 requires item slot 2
		/// before ChangeRoom applies it. A name that is not an integer makes int.Parse throw.
		/// </summary>
		public void SetRoom(GameObject go) {
			if (!isMove) {
				return;
			}

			int RoomNo = int.Parse (go.name);
			LinkChangeRoom.RoomChangeNum = 1;

			if (RoomNo >= 0) {
				// Clears the effects, sounds and puzzle panels of the room being left, then shows
				// the puzzle panel named after the new room.
				ChildFalse (EffPosObj);
				LinkSoundScript.EffFals ();
				ChildFalse (LinkPuzzleScript.PuzzleObj);
				if (LinkPuzzleScript.PuzzleObj.transform.Find (go.name) != null) {
					LinkPuzzleScript.PuzzleObj.transform.Find(go.name).gameObject.SetActive(true);
				}
				// The old index must be saved before NazoFlag[0] is overwritten, because the slide
				// and zoom-out coroutines need the room being left.
				OldA = LinkChangeRoom.NazoFlag [0];
				LinkChangeRoom.NazoFlag [0] = RoomNo;
				// Saved under the key "NazoFlag" + SaveName + "0" and under a backup key.
				PlayerPrefs.SetInt ("NazoFlag" + SaveName + 0, LinkChangeRoom.NazoFlag [0]);
				PlayerPrefs.SetInt ("NazoFlagBak" + SaveName + 0, LinkChangeRoom.NazoFlag [0]);

				// The button's tag picks the transition. "Zoom" grows the room from the tap point,
				// "R" and "L" slide, "Out" shrinks the old room back and closes the puzzle panel,
				// and any other tag swaps rooms instantly.
				if (go.tag == "Zoom") {
					KakudaiSound ();
					// Only the UI is hidden here. The room sprites stay active so the old room is
					// still visible while it animates.
					for (int i = 0; i < RoomObj.Length; i++) {
						RoomUIObj [i].SetActive (false);
					}
					SetRoomZoom (RoomObj [RoomNo], RoomUIObj [RoomNo], go);
				} else if (go.tag == "R" || go.tag == "L") {
					IdouSound ();
					for (int i = 0; i < RoomObj.Length; i++) {
						RoomUIObj [i].SetActive (false);
					}
					SetRoomRLS (RoomObj [RoomNo], RoomObj [OldA], RoomUIObj [RoomNo], go, go.tag);
				} else if (go.tag == "Out") {
					IdouSound ();
					for (int i = 0; i < RoomObj.Length; i++) {
						RoomUIObj [i].SetActive (false);
					}
					SetRoomOut (RoomObj [RoomNo], RoomObj [OldA], RoomUIObj [RoomNo], go, go.tag);
					LinkPuzzleScript.ClosePuzzlePanel ();
				} else {
					IdouSound ();
					for (int i = 0; i < RoomObj.Length; i++) {
						RoomObj [i].SetActive (false);
						RoomUIObj [i].SetActive (false);
					}
					RoomObj [RoomNo].SetActive (true);
					RoomUIObj [RoomNo].SetActive (true);
				}

				// The effect anchor is shown right away, while any transition is still running.
				if (EffPosObj.transform.Find (go.name) != null) {
					EffPosObj.transform.Find (go.name).gameObject.SetActive (true);
					LinkChangeRoom.SetEff (EffPosObj.transform.Find (go.name).gameObject, 0);
				}
			} else {
				// Turns the negative name into a positive code. For example, "-45" gives 45.
				int nazocode = -RoomNo;
				// Reset before ChackUseItem, which can set it again through UseItemSound or a
				// check coroutine.
				isSoundUseItem = false;

				if (ChackUseItem (nazocode)) {
					// When ItemBox reports the code as a pickup, it is applied only if the box has
					// room. Otherwise the full notice locks input.
					if (LinkItemBox.CheckGetItem (nazocode)) {
						if (LinkItemBox.CheckItemBoxEmpty ()) {
							LinkChangeRoom.SetChangeRoom (nazocode);
							LinkItemBox.StartGetItem (nazocode);
						} else {
							ItemBoxFulObj.SetActive (true);
							isMove = false;
						}
					} else {
						if (nazocode == -1) {

						} else if (nazocode == 27 || nazocode == 28 || nazocode == 29 || nazocode == 30 || nazocode == 31) {
							LinkChangeRoom.SetChangeRoom (nazocode);
							StartCoroutine(CoPushBottleButton ());
						} else {
							// StartCoroutine runs each check coroutine up to its first yield
							// immediately. The flag they set is therefore already true here, and
							// the movement sound is skipped.
							if (!isSoundUseItem) {
								IdouSound ();
							}

							LinkChangeRoom.SetChangeRoom (nazocode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Waits one frame, then unlocks code 32 only when flags 27 to 31 are all 1. Input stays
		/// locked during the half-second pause between the two sounds.
		/// </summary>
		IEnumerator CoPushBottleButton ()
		{
			yield return 0;

			if (LinkChangeRoom.NazoFlag [27] == 1 && LinkChangeRoom.NazoFlag [28] == 1 &&
				LinkChangeRoom.NazoFlag [29] == 1 && LinkChangeRoom.NazoFlag [30] == 1 &&
				LinkChangeRoom.NazoFlag [31] == 1) {

				isMove = false;

				LinkItemBox.SelectItemSound ();

				yield return new WaitForSeconds (0.5f);

				GetJihannkiSound ();

				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (32);

				isMove = true;
			}else{
				LinkItemBox.SelectItemSound ();
			}
		}

		/// <summary>
		/// isMove is never set back because the coroutine ends by loading the DogGoal scene. Child
		/// "B" of room 25 is shown first, and a PlayerPrefs flag is saved for the next scene.
		/// </summary>
		IEnumerator CoMiniGame ()
		{
			isMove = false;

			MiniGameStartSound ();

			RoomObj [25].transform.Find ("B").gameObject.SetActive (true);

			PlayerPrefs.SetInt ("SetumeiOpen" + SaveName + SaveDataName, 1);

			yield return new WaitForSeconds (0.5f);

			SceneManager.LoadScene ("DogGoal");
		}

		/// <summary>
		/// Steps room 3 through the children J, N and K, L, and M at half-second intervals, which
		/// takes 1.5 s. The UI root is hidden the whole time instead of using isMove. Code 67 is
		/// applied at the end.
		/// </summary>
		IEnumerator CoPutBone ()
		{
			UIRootObj.SetActive (false);

			RoomObj [3].transform.Find ("J").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			RoomObj [3].transform.Find ("N").gameObject.SetActive (true);
			RoomObj [3].transform.Find ("K").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			RoomObj [3].transform.Find ("K").gameObject.SetActive (false);
			RoomObj [3].transform.Find ("L").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			RoomObj [3].transform.Find ("L").gameObject.SetActive (false);
			RoomObj [3].transform.Find ("M").gameObject.SetActive (true);
			RoomObj [3].transform.Find ("J").gameObject.SetActive (false);

			UIRootObj.SetActive (true);
			LinkChangeRoom.SetChangeRoom (67);
		}

		/// <summary>
		/// Steps room 14 through the children E, F and G with the UI hidden, then applies code 25
		/// after 1.5 s.
		/// </summary>
		IEnumerator CoOpenMadoKagi ()
		{
			RoomObj [14].transform.Find ("E").gameObject.SetActive (true);
			UIRootObj.SetActive (false);

			yield return new WaitForSeconds (0.5f);

			RoomObj [14].transform.Find ("E").gameObject.SetActive (false);
			RoomObj [14].transform.Find ("F").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			RoomObj [14].transform.Find ("F").gameObject.SetActive (false);
			RoomObj [14].transform.Find ("G").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			RoomObj [14].transform.Find ("G").gameObject.SetActive (false);

			UIRootObj.SetActive (true);
			LinkChangeRoom.SetChangeRoom (25);
		}

		/// <summary>
		/// CoCheckFoodSound starts after code 44 is applied, because its success test needs
		/// NazoFlag[44] to be 1.
		/// </summary>
		IEnumerator CoPutJucie()
		{
			RoomObj [16].transform.Find ("B").gameObject.SetActive (true);
			UIRootObj.SetActive (false);

			yield return new WaitForSeconds (1f);

			RoomObj [16].transform.Find ("B").gameObject.SetActive (false);

			UIRootObj.SetActive (true);

			LinkChangeRoom.SetChangeRoom (44);
			StartCoroutine (CoCheckFoodSound ());
		}

		IEnumerator CoMakeJucie()
		{
			RoomObj [21].transform.Find ("A").gameObject.SetActive (false);
			RoomObj [21].transform.Find ("B").gameObject.SetActive (true);
			UIRootObj.SetActive (false);

			yield return new WaitForSeconds (1f);

			RoomObj [21].transform.Find ("B").gameObject.SetActive (false);
			UIRootObj.SetActive (true);

			LinkChangeRoom.SetChangeRoom (42);
		}

		/// <summary>
		/// Waits one frame, then checks the exact combination 3, 1, 2, 0 in flags 5 to 8. Only that
		/// combination plays the success sound and applies code 9.
		/// </summary>
		IEnumerator CoMoveStar ()
		{
			yield return 0;
			if (LinkChangeRoom.NazoFlag[5] == 3 && LinkChangeRoom.NazoFlag[6] == 1 &&
				LinkChangeRoom.NazoFlag[7] == 2 && LinkChangeRoom.NazoFlag[8] == 0) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
				LinkChangeRoom.RoomChangeNum = 1;

				LinkChangeRoom.SetChangeRoom (9);
			} else {
				LinkPuzzleScript.PushPuzzleButtonSound ();
			}
		}

		/// <summary>
		/// Flags 14 to 25 must match the pattern exactly: 15 and 25 must be 0 and all the others 1.
		/// Any other state only plays the button sound.
		/// </summary>
		IEnumerator CoOpenCheckCupBox ()
		{
			yield return 0;
			if (LinkChangeRoom.NazoFlag[14] == 1 && LinkChangeRoom.NazoFlag[15] == 0 &&
				LinkChangeRoom.NazoFlag[16] == 1 && LinkChangeRoom.NazoFlag[17] == 1 &&
				LinkChangeRoom.NazoFlag[18] == 1 && LinkChangeRoom.NazoFlag[19] == 1 &&
				LinkChangeRoom.NazoFlag[20] == 1 && LinkChangeRoom.NazoFlag[21] == 1 &&
				LinkChangeRoom.NazoFlag[22] == 1 && LinkChangeRoom.NazoFlag[23] == 1 &&
				LinkChangeRoom.NazoFlag[24] == 1 && LinkChangeRoom.NazoFlag[25] == 0) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
				LinkChangeRoom.RoomChangeNum = 1;

				LinkChangeRoom.SetChangeRoom (26);
			} else {
				LinkPuzzleScript.PushPuzzleButtonSound ();
			}
		}

		/// <summary>
		/// Shows child D of room 4 for one second, then applies code 8 only when flag 9 is already
		/// 1.
		/// </summary>
		IEnumerator CoShowerOn ()
		{
			RoomObj [4].transform.Find ("D").gameObject.SetActive (true);
			UIRootObj.SetActive (false);

			yield return new WaitForSeconds (1);

			RoomObj [4].transform.Find ("D").gameObject.SetActive (false);
			UIRootObj.SetActive (true);

			if (LinkChangeRoom.NazoFlag [9] == 1) {
				LinkChangeRoom.SetChangeRoom(8);
            }
        }

		/// <summary>
		/// Effect 17 plays at anchor "18" one second after child C appears. Code 114 is applied
		/// half a second later, and input stays locked for the whole sequence.
		/// </summary>
		IEnumerator CoChessEff ()
		{
			isMove = false;

			RoomObj [18].transform.Find("C").gameObject.SetActive (true);

			yield return new WaitForSeconds (1);

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("18").gameObject, 17);
			RoomObj [18].transform.Find ("D").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			LinkChangeRoom.SetChangeRoom (114);
			isMove = true;
		}

		/// <summary>
		/// A timed sequence on room 64 with effects 14, 15 and 16 at anchor "64". It also activates
		/// children F and G of room 17 and ends by applying code 112. Input is locked throughout.
		/// </summary>
		IEnumerator CoBossEff ()
		{
			isMove = false;

			RoomObj [64].transform.Find("A").gameObject.SetActive (false);
			RoomObj [64].transform.Find ("B").gameObject.SetActive (false);
			RoomObj [64].transform.Find("D").gameObject.SetActive (true);

			yield return new WaitForSeconds (1);

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("64").gameObject, 14);

			yield return new WaitForSeconds (0.5f);

			RoomObj [64].transform.Find("A").gameObject.SetActive (true);
			RoomObj [64].transform.Find ("B").gameObject.SetActive (true);
			RoomObj [64].transform.Find("D").gameObject.SetActive (false);

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("64").gameObject, 15);

			yield return new WaitForSeconds (0.5f);

			RoomObj [64].transform.Find("A").gameObject.SetActive (false);
			RoomObj [64].transform.Find ("B").gameObject.SetActive (false);
			RoomObj [64].transform.Find("E").gameObject.SetActive (true);

			yield return new WaitForSeconds (1.5f);

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("64").gameObject, 16);
			RoomObj [64].transform.Find("F").gameObject.SetActive (true);
			RoomObj [17].transform.Find("F").gameObject.SetActive (true);

			RoomObj [17].transform.Find("G").gameObject.SetActive (true);

			LinkChangeRoom.SetChangeRoom (112);
			isMove = true;
		}

		/// <summary>
		/// Applies code 86 once after the first effect and again when input unlocks, about three
		/// seconds in.
		/// </summary>
		IEnumerator CoKobitoEff ()
		{
			isMove = false;

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("13").gameObject, 9);

			yield return new WaitForSeconds (0.5f);

			LinkChangeRoom.SetChangeRoom (86);

			yield return new WaitForSeconds (0.5f);

			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("13").gameObject, 10);

			yield return new WaitForSeconds (2);

			isMove = true;

			LinkChangeRoom.SetChangeRoom (86);
		}

		/// <summary>
		/// After half a second, waits frame by frame for any new mouse press. Only then does it
		/// hide child B of room 52 and apply the given code.
		/// </summary>
		IEnumerator CoSetTuboOwan (int na)
		{
			isMove = false;

			RoomObj [52].transform.Find ("B").gameObject.SetActive (true);

			yield return new WaitForSeconds (0.5f);

			while(!Input.GetMouseButtonDown(0)) {
				yield return 0;
			}

			RoomObj [52].transform.Find ("B").gameObject.SetActive (false);

			LinkChangeRoom.SetChangeRoom (na);
			LinkChangeRoom.SetEff (EffPosObj.transform.Find ("52").gameObject, 0);

			isMove = true;
		}

		/// <summary>
		/// Hides the full-box notice and releases the input lock that SetRoom set when it showed
		/// the notice.
		/// </summary>
		public void PushItemBoxFullButton ()
		{
			ItemBoxFulObj.SetActive (false);
			isMove = true;
		}

		public void PushBackMenuGui ()
		{
			EndImageObj.SetActive (true);
			Color c = new Color (0, 0, 0, 1);
			EndImageObj.GetComponent<Image> ().color = c;
			BGImageObj.GetComponent<Image> ().sprite = BlackSplite;
			LinkEndPanelScript.CloseEndPanel ();
		}


		/// <summary>
		/// Returns true for any code that needs no item. For item codes, it returns true only when
		/// the mapped ItemBox slot holds 1, and it then plays a sound or starts a check and removes
		/// the item. Mapping: 2 uses slot 1, 20 slot 2, 21 to 24 slots 3 to 6, 33 to 37 slots 9 to
		/// 13, 41 slot 14, 42 slot 15, 43 slot 8 and 45 slot 16.
		/// </summary>
		private bool ChackUseItem (int num)
		{
			bool isCheck = true;

			if (num == 2) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [1] == 1) {
					isCheck = true;
					UseItemSound ();
					LinkItemBox.DelItemBox (1);
				}
			}

			if (num == 20) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [2] == 1) {
					isCheck = true;
					UseItemSound ();
					LinkItemBox.DelItemBox (2);
				}
			}

			if (num == 21) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [3] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (3);
					isCheck = true;
				}
			}

			if (num == 22) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [4] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (4);
					isCheck = true;
				}
			}

			if (num == 23) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [5] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (5);
					isCheck = true;
				}
			}

			if (num == 24) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [6] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (6);
					isCheck = true;
				}
			}

			if (num == 33) {
				isCheck = false;

				if(LinkItemBox.ItemFlag [9] == 1) {
					UseItemSound ();
				    LinkItemBox.DelItemBox (9);
					isCheck = true;
				}
			}

			if (num == 34) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [10] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (10);
					isCheck = true;
				}
			}

			if (num == 35) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [11] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (11);
					isCheck = true;
				}
			}

			if (num == 36) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [12] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (12);
					isCheck = true;
				}
			}

			if (num == 37) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [13] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (13);
					isCheck = true;
				}
			}

			// Code 39 also needs flags 20, 33, 34, 36 and 37 to be 1 before slot 7 is used.
			if (num == 39) {
				isCheck = false;
				if (LinkChangeRoom.NazoFlag [20] == 1 && LinkChangeRoom.NazoFlag [33] == 1 &&
					LinkChangeRoom.NazoFlag [34] == 1 && LinkChangeRoom.NazoFlag [36] == 1 &&
					LinkChangeRoom.NazoFlag [37] == 1 && LinkItemBox.ItemFlag [7] == 1) {
					UseItemSound ();
					LinkItemBox.DelItemBox (7);
					isCheck = true;
				}
			}

			if (num == 41) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [14] == 1) {
					isCheck = true;
					// The coroutine sets isSoundUseItem right away. Its flag check runs a frame
					// later, after SetRoom has applied the code through SetChangeRoom.
					StartCoroutine (CoCheckHeartItem ());
					LinkItemBox.DelItemBox (14);
				}
			}

			if (num == 42) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [15] == 1) {
					isCheck = true;
					StartCoroutine (CoCheckHeartItem ());
					LinkItemBox.DelItemBox (15);
				}
			}

			if (num == 43) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [8] == 1) {
					isCheck = true;
					StartCoroutine (CoCheckHeartItem ());
					LinkItemBox.DelItemBox (8);
				}
			}


			if (num == 45) {
				isCheck = false;
				if (LinkItemBox.ItemFlag [16] == 1) {
					isCheck = true;
					// Code 45 starts the ending sequence instead of playing a use sound.
					StartCoroutine(CoOpenDoorSound());
					LinkItemBox.DelItemBox (16);
				}
			}

			return isCheck;
		}

		/// <summary>
		/// Plays the success sound only once flags 41, 42 and 43 are all 1, so it sounds for
		/// whichever heart item completes the set.
		/// </summary>
		IEnumerator CoCheckHeartItem()
		{
			isSoundUseItem = true;

			yield return 0;

			if (LinkChangeRoom.NazoFlag [41] == 1 && LinkChangeRoom.NazoFlag [42] == 1 && LinkChangeRoom.NazoFlag [43] == 1) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}

        /// <summary>
        /// Same pattern as CoCheckHeartItem, but success depends on child F of room 29 being
        /// active.
        /// </summary>
        IEnumerator CoCheckOugiItem()
        {
            isSoundUseItem = true;

            yield return 0;

            if (RoomObj[29].transform.Find("F").gameObject.activeSelf == true)
            {
                LinkPuzzleScript.PushPuzzleOkOpenSound();
            }
            else
            {
                UseItemSound();
            }
        }

        /// <summary>
        /// Success depends on child F of room 17 being active.
        /// </summary>
        IEnumerator CoCheckPutJyubakoItem()
        {
            isSoundUseItem = true;

            yield return 0;

            if (RoomObj[17].transform.Find("F").gameObject.activeSelf == true)
            {
                LinkPuzzleScript.PushPuzzleOkOpenSound();
            }
            else
            {
                UseItemSound();
            }
        }

        /// <summary>
        /// Success needs both child B and child C of room 32 to be active.
        /// </summary>
        IEnumerator CoCheckPutHoshiYukiItem()
        {
            isSoundUseItem = true;

            yield return 0;

            if (RoomObj[32].transform.Find("B").gameObject.activeSelf == true && RoomObj[32].transform.Find("C").gameObject.activeSelf == true)
            {
                LinkPuzzleScript.PushPuzzleOkOpenSound();
            }
            else
            {
                UseItemSound();
            }
        }

        /// <summary>
        /// Success depends on child F of room 22 being active.
        /// </summary>
        IEnumerator CoCheckPutPresentItem()
        {
            isSoundUseItem = true;

            yield return 0;

            if (RoomObj[22].transform.Find("F").gameObject.activeSelf == true)
            {
                LinkPuzzleScript.PushPuzzleOkOpenSound();
            }
            else
            {
                UseItemSound();
            }
        }

        /// <summary>
        /// Removes slot 5 and applies code 33 only when flags 29 to 32 are all 1.
        /// </summary>
        IEnumerator CoUseDriver ()
		{
			yield return 0;

			if (LinkChangeRoom.NazoFlag [29] == 1 && LinkChangeRoom.NazoFlag [30] == 1 &&
				LinkChangeRoom.NazoFlag [31] == 1 && LinkChangeRoom.NazoFlag [32] == 1) {
				LinkItemBox.DelItemBox (5);
				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (33);
			}
		}

		private void SetRoomRLS(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			isMove = false;

			StartCoroutine (CoSetRoomRLS (room, oldroom, ui, go, RLtag));
		}

		/// <summary>
		/// WorldPos.x is plus or minus the HashiObj x position. For example, with HashiObj at x = 3
		/// and tag "R", the new room slides from x = 6 to 0 while the old room moves from 0 to -6.
		/// </summary>
		IEnumerator CoSetRoomRLS(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			int RoomNo = int.Parse (go.name);
			Vector3 WorldPos = Vector3.zero;

            if (RLtag=="R") {
				WorldPos.x = HashiObj.transform.position.x;
			} else if (RLtag == "L") {
				WorldPos.x = -HashiObj.transform.position.x;
			}

			// Both rooms move under the front canvas while they animate. The new room, then the
			// frames, then the puzzle panel are made the last sibling, so later ones draw on top.
			oldroom.transform.SetParent (FrontCanvasObj.transform);
			oldroom.transform.position = FrontCanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.SetParent (FrontCanvasObj.transform);
			room.transform.position = FrontCanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			room.transform.SetAsLastSibling ();

			YokowakuObj.transform.SetParent(FrontCanvasObj.transform);
			YokowakuObj.transform.SetAsLastSibling();
			YokowakuObj2.transform.SetParent(FrontCanvasObj.transform);
			YokowakuObj2.transform.SetAsLastSibling();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

			room.SetActive (true);
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.position = WorldPos;
			LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

			float Timer = 0;
			float TimerNum = 0;
			Vector3 cpos = FrontCanvasObj.transform.position;
			// The step size grows each frame, giving an accelerating move. At 60 fps, after n
			// frames Timer is about n(n+1)/360, so it reaches 1 after about 19 frames, roughly 0.3
			// s. Mathf.Lerp clamps any overshoot past 1.
			while (Timer < 1f) {
				TimerNum += Time.deltaTime * 20f;
				Timer += Time.deltaTime * TimerNum;
				Vector3 pos = room.transform.position;
				pos.x = Mathf.Lerp (WorldPos.x * 2f, cpos.x, Timer);
				pos.y = cpos.y;
				pos.z = cpos.z;

				room.transform.position = pos;

				Vector3 oldpos = oldroom.transform.position;
				oldpos.x = Mathf.Lerp (cpos.x, -WorldPos.x * 2f, Timer);
				oldpos.y = cpos.y;
				oldpos.z = cpos.z;

				oldroom.transform.position = oldpos;

				LinkPuzzleScript.PuzzleObj.transform.position = pos;

				yield return 0;
			}

			// Deactivates every room except the target, including the old room, which has already
			// slid off.
			for (int i = 0; i < RoomObj.Length; i++) {
				if (i != RoomNo) {
					RoomObj [i].SetActive (false);
					RoomUIObj [i].SetActive (false);
				}
			}

			// Rooms go back under RoomSpriteObj. Their sibling order changes, but RoomObj indexes
			// stay as Awake built them.
			oldroom.transform.SetParent (RoomSpriteObj.transform);
			oldroom.transform.position = CanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.SetParent (RoomSpriteObj.transform);
			room.transform.position = CanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			room.transform.SetAsLastSibling ();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			ui.SetActive (true);

			isMove = true;

			SetNativeRoom (0);
		}


        /// <summary>
        /// Indexed by the zoomed-in room. CoSetRoomZoom writes it after SetRoom has set NazoFlag[0]
        /// to that room, and CoSetRoomOut reads it through OldA when leaving that room. A missed
        /// raycast leaves the entry at zero.
        /// </summary>
        private Vector3[] ZoomHitPos;

		private void SetRoomOut(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			isMove = false;

			StartCoroutine (CoSetRoomOut (room, oldroom, ui, go, RLtag));
		}

		/// <summary>
		/// The reverse of a zoom. The old room stays on top and shrinks from scale 1 to 0 while it
		/// moves from the centre back to the point it grew from, revealing the new room underneath.
		/// </summary>
		IEnumerator CoSetRoomOut(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			int RoomNo = int.Parse (go.name);
			Vector3 WorldPos = ZoomHitPos [OldA];

			room.transform.SetParent (FrontCanvasObj.transform);
			room.transform.position = FrontCanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);

			oldroom.transform.SetParent (FrontCanvasObj.transform);
			oldroom.transform.position = FrontCanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);
			oldroom.transform.SetAsLastSibling ();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

			room.SetActive (true);
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			oldroom.transform.position = WorldPos;

			float Timer = 0;
			float TimerNum = 0;
			Vector3 cpos = FrontCanvasObj.transform.position;
			while (Timer < 1f) {
				TimerNum += Time.deltaTime * 20f;
				Timer += Time.deltaTime * TimerNum;

				Vector3 oldpos = oldroom.transform.position;
				oldpos.x = Mathf.Lerp (cpos.x, WorldPos.x, Timer);
				oldpos.y = Mathf.Lerp (cpos.y, WorldPos.y, Timer);
				oldpos.z = cpos.z;
				oldroom.transform.position = oldpos;

				Vector3 sc = oldroom.transform.localScale;
				sc.x = Mathf.Lerp (1f, 0f, Timer);
				sc.y = Mathf.Lerp (1f, 0f, Timer);
				sc.z = Mathf.Lerp (1f, 0f, Timer);
				oldroom.transform.localScale = sc;

				yield return 0;
			}

			for (int i = 0; i < RoomObj.Length; i++) {
				if (i != RoomNo) {
					RoomObj [i].SetActive (false);
					RoomUIObj [i].SetActive (false);
				}
			}

			oldroom.transform.SetParent (RoomSpriteObj.transform);
			oldroom.transform.position = CanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.SetParent (RoomSpriteObj.transform);
			room.transform.position = CanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			room.transform.SetAsLastSibling ();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			ui.SetActive (true);

			isMove = true;

			SetNativeRoom (0);
		}


		private void SetRoomRL(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			isMove = false;

			StartCoroutine (CoSetRoomRL (room, oldroom, ui, go, RLtag));
		}

		/// <summary>
		/// Same timing as CoSetRoomRLS, but rooms travel only one HashiObj distance. The new room's
		/// x scale grows from 0 to 1 while the old room's shrinks by the complement, 1 - sc.x. Its
		/// y and z scale come from the new room.
		/// </summary>
		IEnumerator CoSetRoomRL(GameObject room, GameObject oldroom, GameObject ui, GameObject go, string RLtag) {
			int RoomNo = int.Parse (go.name);
			Vector3 WorldPos = Vector3.zero;

			if (RLtag=="R") {
				WorldPos.x = HashiObj.transform.position.x;
			} else if (RLtag == "L") {
				WorldPos.x = -HashiObj.transform.position.x;
			}

			oldroom.transform.SetParent (FrontCanvasObj.transform);
			oldroom.transform.position = FrontCanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.SetParent (FrontCanvasObj.transform);
			room.transform.position = FrontCanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			room.transform.SetAsLastSibling ();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

			room.SetActive (true);
			room.transform.localScale = new Vector3 (0f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (0f, 1f, 1f);

			room.transform.position = WorldPos;
			LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;


			float Timer = 0;
			float TimerNum = 0;
			Vector3 cpos = FrontCanvasObj.transform.position;
			while (Timer < 1f) {
				TimerNum += Time.deltaTime * 20f;
				Timer += Time.deltaTime * TimerNum;
				Vector3 pos = room.transform.position;
				pos.x = Mathf.Lerp (WorldPos.x, cpos.x, Timer);
				pos.y = cpos.y;
				pos.z = cpos.z;

				room.transform.position = pos;

				Vector3 oldpos = oldroom.transform.position;
				oldpos.x = Mathf.Lerp (cpos.x, -WorldPos.x, Timer);
				oldpos.y = cpos.y;
				oldpos.z = cpos.z;

				oldroom.transform.position = oldpos;

				LinkPuzzleScript.PuzzleObj.transform.position = pos;

				Vector3 sc = room.transform.localScale;
				sc.x = Mathf.Lerp (0f, 1f, Timer);

				room.transform.localScale = sc;
				LinkPuzzleScript.PuzzleObj.transform.localScale = sc;

				sc.x = 1f - sc.x;
				oldroom.transform.localScale = sc;

				yield return 0;
			}

			for (int i = 0; i < RoomObj.Length; i++) {
				if (i != RoomNo) {
					RoomObj [i].SetActive (false);
					RoomUIObj [i].SetActive (false);
				}
			}

			oldroom.transform.SetParent (RoomSpriteObj.transform);
			oldroom.transform.position = CanvasObj.transform.position;
			oldroom.transform.localScale = new Vector3 (1f, 1f, 1f);

			room.transform.SetParent (RoomSpriteObj.transform);
			room.transform.position = CanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);
			room.transform.SetAsLastSibling ();

			LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			ui.SetActive (true);

			isMove = true;
		}

		private void SetRoomZoom(GameObject room, GameObject ui, GameObject go) {
			isMove = false;

			StartCoroutine (CoSetRoomZoom (room, ui, go));
		}

		/// <summary>
		/// Frame objects that CoSetRoomRLS puts under the front canvas on top of the sliding rooms.
		/// </summary>
		public GameObject YokowakuObj;
		public GameObject YokowakuObj2;

		/// <summary>
		/// Rays from the mouse position through CanvasCamera up to 100 units against CanvasMask.
		/// The hit point becomes the zoom origin and is stored for the matching zoom-out.
		/// </summary>
		IEnumerator CoSetRoomZoom(GameObject room, GameObject ui, GameObject go) {
			int RoomNo = int.Parse (go.name);
			Vector3 WorldPos = Vector3.zero;

			RaycastHit hit;
			if (Physics.Raycast(CanvasCamera.ScreenPointToRay(Input.mousePosition), out hit, 100, CanvasMask)) {
				WorldPos = hit.point;
				ZoomHitPos [LinkChangeRoom.NazoFlag [0]] = hit.point;
			}

			room.transform.SetParent (FrontCanvasObj.transform);
			room.transform.position = FrontCanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);

			LinkPuzzleScript.PuzzleObj.transform.SetParent (FrontCanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = FrontCanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.SetAsLastSibling ();

			room.SetActive (true);
			// The z scale stays at 1 while x and y grow from 0, so the room flattens into a point
			// at the tap and then expands.
			room.transform.localScale = new Vector3 (0f, 0f, 1f);
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (0f, 0f, 1f);

			room.transform.position = WorldPos;
			LinkPuzzleScript.PuzzleObj.transform.position = WorldPos;

			float Timer = 0;
			float TimerNum = 0;
			Vector3 cpos = FrontCanvasObj.transform.position;
			while (Timer < 1f) {
				TimerNum += Time.deltaTime * 20f;
				Timer += Time.deltaTime * TimerNum;
				Vector3 pos = room.transform.position;
				pos.x = Mathf.Lerp (WorldPos.x, cpos.x, Timer);
				pos.y = Mathf.Lerp (WorldPos.y, cpos.y, Timer);
				pos.z = Mathf.Lerp (WorldPos.z, cpos.z, Timer);

				room.transform.position = pos;
				LinkPuzzleScript.PuzzleObj.transform.position = pos;

				Vector3 sc = room.transform.localScale;
				sc.x = Mathf.Lerp (0f, 1f, Timer);
				sc.y = Mathf.Lerp (0f, 1f, Timer);
				sc.z = Mathf.Lerp (0f, 1f, Timer);

				room.transform.localScale = sc;
				LinkPuzzleScript.PuzzleObj.transform.localScale = sc;

				yield return 0;
			}

			for (int i = 0; i < RoomObj.Length; i++) {
				if (i != RoomNo) {
					RoomObj [i].SetActive (false);
					RoomUIObj [i].SetActive (false);
				}
			}

			room.transform.SetParent (RoomSpriteObj.transform);
			room.transform.position = CanvasObj.transform.position;
			room.transform.localScale = new Vector3 (1f, 1f, 1f);

			LinkPuzzleScript.PuzzleObj.transform.SetParent (CanvasObj.transform);
			LinkPuzzleScript.PuzzleObj.transform.position = CanvasObj.transform.position;
			LinkPuzzleScript.PuzzleObj.transform.localScale = new Vector3 (1f, 1f, 1f);

			ui.SetActive (true);

			isMove = true;

			SetNativeRoom (0);
		}

		/// <summary>
		/// Called when the opening text ends. After half a second, the UI returns, input unlocks
		/// and tap and time counting begin.
		/// </summary>
		public void TextControllEnd ()
		{
			StartCoroutine (CoTextControllEnd());
		}

		IEnumerator CoTextControllEnd ()
		{
			TextUiObj.SetActive (false);

			yield return new WaitForSeconds (0.5f);
			UIRootObj.SetActive (true);
			isMove = true;

			isTapStart = true;
		}

		/// <summary>
		/// Hides the text and opens the end panel half a second later.
		/// </summary>
		public void TextControllGameEnd ()
		{
			StartCoroutine (CoTextControllGameEnd());
		}

		IEnumerator CoTextControllGameEnd ()
		{
			TextUiObj.SetActive (false);

			yield return new WaitForSeconds (0.5f);

			LinkEndPanelScript.OpenEndPanel ();
		}

		void SetQuit ()
		{
			QuitCoroutine = StartCoroutine (SetQuitAgain ());
		}

		/// <summary>
		/// Alpha follows the elapsed time t: it rises with t for the first second, holds at 1 until
		/// 2 s, then falls to 3 - t. For example, t = 2.5 gives 0.5. Escape pressed at any point in
		/// those three seconds leaves the scene.
		/// </summary>
		IEnumerator SetQuitAgain ()
		{
			isQuit = true;

			float t = 0;
			float a = 0;

			Color color = new Color (1f, 1f, 1f, 0f);
			OuitImageObj.SetActive (true);
			OuitImageObj.GetComponent<Image> ().color = color;

			while (t < 3) {
				yield return 0;

				t += Time.deltaTime;

				if (t < 1) {
					a = t;
				}

				if (t >= 1 && t < 2) {
					a = 1;
				}

				if (t > 2) {
					a = 3 - t;
				}

				if (a < 0) {
					a = 0;
				}

				color.a = a;
				OuitImageObj.GetComponent<Image> ().color = color;

				if (Input.GetKeyDown (KeyCode.Escape)) {
					SetSceneLoad ();
				}
			}

			OuitImageObj.SetActive (false);
			isQuit = false;
		}

		/// <summary>
		/// Also sets isSoundUseItem, so SetRoom skips the movement sound after an item is used.
		/// </summary>
		public void UseItemSound ()
		{
			LinkSoundScript.PlaySound (4, 1);
			isSoundUseItem = true;
		}

		public void IdouSound ()
		{
			LinkSoundScript.PlaySound (18, 0.5f);
		}

		public void KakudaiSound ()
		{
			LinkSoundScript.PlaySound (2, 0.8f);
		}

		public void KeyKachaSound ()
		{
			LinkSoundScript.PlaySound (20, 1);
		}

		public void OpenDoorSound ()
		{
			LinkSoundScript.PlaySound (21, 1);
		}
			
		public void MiniGameStartSound ()
		{
			LinkSoundScript.PlaySound (0, 1);
		}

		public void GetJihannkiSound ()
		{
			LinkSoundScript.PlaySound (5, 1);
		}

		/// <summary>
		/// Child names come from concatenation: "X" + "0", "XX" + "1", "XXX" + "2" and "XXXX" +
		/// "3". All four must be active in the room index that ChangeRoom reports for success.
		/// Transform.Find returns null for a missing child, so each name must exist.
		/// </summary>
		IEnumerator CoCheckCookieSound()
		{
			int roomcode = LinkChangeRoom.X0Current;
			string s = "X";
			string se = "XX";
			string se2 = "XXX";
			string se3 = "XXXX";
			string s2 = "0";
			string s3 = "1";
			string s4 = "2";
			string s5 = "3";

			isSoundUseItem = true;

			yield return 0;

			if (RoomObj [roomcode].transform.Find (s + s2).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se + s3).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se2 + s4).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se3 + s5).gameObject.activeSelf == true) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}
			
		/// <summary>
		/// Same test as CoCheckCookieSound, but with the "Z" names in the room index that
		/// ChangeRoom reports under its Z field.
		/// </summary>
		IEnumerator CoCheckPenPenSound()
		{
			int roomcode = LinkChangeRoom.Z0Current;
			string s = "Z";
			string se = "ZZ";
			string se2 = "ZZZ";
			string se3 = "ZZZZ";
			string s2 = "0";
			string s3 = "1";
			string s4 = "2";
			string s5 = "3";

			isSoundUseItem = true;

			yield return 0;

			if (RoomObj [roomcode].transform.Find (s + s2).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se + s3).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se2 + s4).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se3 + s5).gameObject.activeSelf == true) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}
			
		/// <summary>
		/// Same four "Z" children, checked in the fixed room 23.
		/// </summary>
		IEnumerator CoCheckDollSound()
		{
			int roomcode = 23;
			string s = "Z";
			string se = "ZZ";
			string se2 = "ZZZ";
			string se3 = "ZZZZ";
			string s2 = "0";
			string s3 = "1";
			string s4 = "2";
			string s5 = "3";

			isSoundUseItem = true;

			yield return 0;

			if (RoomObj [roomcode].transform.Find (s + s2).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se + s3).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se2 + s4).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se3 + s5).gameObject.activeSelf == true) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}
			
		/// <summary>
		/// Room 16 pairs the names in another order, "Z3", "ZZ2", "ZZZ0" and "ZZZZ1", and it also
		/// needs flag 44 to be 1.
		/// </summary>
		IEnumerator CoCheckFoodSound()
		{
			int roomcode = 16;
			string s = "Z";
			string se = "ZZ";
			string se2 = "ZZZ";
			string se3 = "ZZZZ";
			string s2 = "3";
			string s3 = "2";
			string s4 = "0";
			string s5 = "1";

			isSoundUseItem = true;

			yield return 0;

			if (RoomObj [roomcode].transform.Find (s + s2).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se + s3).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se2 + s4).gameObject.activeSelf == true &&
				RoomObj [roomcode].transform.Find (se3 + s5).gameObject.activeSelf == true && LinkChangeRoom.NazoFlag [44] == 1) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}

		/// <summary>
		/// Success needs children J, K, L and M of room 2 to all be active.
		/// </summary>
		IEnumerator CoCheckPutSound()
		{
			isSoundUseItem = true;

			yield return 0;

			if (RoomObj [2].transform.Find ("J").gameObject.activeSelf == true && RoomObj [2].transform.Find ("K").gameObject.activeSelf == true &&
				RoomObj [2].transform.Find ("L").gameObject.activeSelf == true && RoomObj [2].transform.Find ("M").gameObject.activeSelf == true) {
				LinkPuzzleScript.PushPuzzleOkOpenSound ();
			}else{
				UseItemSound();
			}
		}

		IEnumerator CoBreakButaSound()
		{
			isSoundUseItem = true;

			yield return 0;

			LinkPuzzleScript.BreakeButaSound ();
		}

		/// <summary>
		/// The ending. It locks input and stops counting, and it sets isEnding so Escape leaves the
		/// scene directly. The end image fades in over one second, three objects are hidden behind
		/// it, the background is shown, the image fades back out, and the text controller starts
		/// the closing text.
		/// </summary>
		IEnumerator CoOpenDoorSound()
		{
			isSoundUseItem = true;
			isMove = false;

			isTapStart = false;
			isEnding = true;

			yield return 0;

			OpenDoorSound ();
			// Hides the UI of room 0 before the fade begins.
			RoomUIObj [0].SetActive (false);

			yield return new WaitForSeconds (0.5f);

			EndImageObj.SetActive (true);
			float Timer = 0;
			Color c = new Color (1, 1, 1, 0);
			while (Timer < 1.0f) {
				Timer += Time.deltaTime;
				// Alpha follows the elapsed time, so the fade takes about one second whatever the
				// frame rate.
				c.a = Timer;
				EndImageObj.GetComponent<Image> ().color = c;
				yield return 0;
			}

			EndFalsObjA.SetActive (false);
			EndFalsObjB.SetActive (false);
			EndFalsObjC.SetActive (false);

			yield return new WaitForSeconds (0.5f);

			Timer = 0;
			EndImageBGObj.SetActive (true);
			while (Timer < 1.0f) {
				Timer += Time.deltaTime;
				c.a = 1-Timer;
				EndImageObj.GetComponent<Image> ().color = c;
				yield return 0;
			}
			EndImageObj.SetActive (false);
			LinkTextController.ChangeStart ();
		}

	}
}
