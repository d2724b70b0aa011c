/*
 * Runs the title screen. On Start it loads saved settings and progress flags from PlayerPrefs,
 * fills the localized strings, and applies the language, BGM and resolution choices to their
 * buttons and texts. Button handlers move between the start menu, a settings menu, confirmation
 * panels and two game entries. Each of these steps sets a flag (isStart, isSettei, isOmake,
 * isMainGame), and SetQuit reads those flags to undo the latest step when Escape or the back
 * button is pressed. When there is no step to undo, a fading quit prompt runs for three seconds,
 * and a second press during it quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace NewYearName
{
	public class TitleScript : MonoBehaviour
	{
		bool isQuit;
		Coroutine QuitCoroutine;

		public GameObject OuitImageObj;
		public GameObject LoadButtonObj;
		public GameObject StartButtonObj;
		public GameObject ContinueButtonObj;
		public GameObject NewGameButtonObj;
		public GameObject ButtonSet;
		public GameObject StartMenuObj;
		public GameObject SetteiMenuObj;

		string SaveName = "NewYearSaveName";

		/// <summary>
		/// Static, so it keeps the first screen size seen in this run. Later loads of the scene
		/// skip the capture in Start, and each scale factor applies to that original size rather
		/// than to an already reduced one.
		/// </summary>
		static int OriWidth=0;
		static int OriHeight;
		public GameObject[] KaizouButton;
		public Text HeightText;
		public Text DisplayResolutionText;

		int Kaizou;
		int OldKaizou;

		int FirstTime;


		public GameObject ImageCamera;

		public GameObject[] ColorButton;
		int Color;
		int OldColor;
		public Texture[] LUTTexture;

		public GameObject[] LanguageButton;
		int Language;
		int OldLanguage;
		int[] DebugNazoFlag;
		int[] DebugBoxItemNum;
		int[] DebugItemNum;


		public AudioClip[] AudioClipSound;
		public bool isStart;
		public bool isSettei;

		public Text DebugText;
		public GameObject[] PlayBGMButton;
		public int PlayBGM;
		public int OldPlayBGM;





		public Image TitleObjImage;
		public Sprite[] TitleSprite;

		public Text NewGameObjText;
		public string[] NewGameText;

		public Text ContinueObjText;
		public string[] ContinueText;

		public Text StartObjText;
		public string[] StartText;

		public Text LoadObjText;
		public string[] LoadText;

		public Text SaveObjText;
		public string[] SaveText;

		public Text DeleteObjText;
		public string[] DeleteText;

		public GameObject NewGameChuuiObj;
		public Text NewGameChuuiObjText;
		public string[] NewGameChuuiText;

		public Text SaveGameChuuiObjText;
		public string[] SaveGameChuuiText;
		public GameObject LoadGameChuuiObj;
		public Text LoadGameChuuiObjText;
		public string[] LoadGameChuuiText;


		public GameObject PlayDataSaveObj;
		public int SavePlayData;
		public GameObject SaveOKPanelObj;
		public GameObject DelOKPanelObj;
		public Text DelGameChuuiObjText;
		public string[] DelGameChuuiText;


		public bool isAutoQuit;


		/// <summary>
		/// Static flag, so the splash shows at most once per application run even if the title
		/// scene loads again.
		/// </summary>
		static int MacSplash=0;
		public GameObject MacSplashObj;

		public Color ButtonOff;
		public Color ButtonOn;

		void Start()
		{
			// Keeps the screen awake and asks for 60 frames per second while the title is open.
			Screen.sleepTimeout=SleepTimeout.NeverSleep;
			Application.targetFrameRate = 60;
			// SetText must run before StartLanguageButton, because SetLanguageChangeObj indexes
			// the arrays it fills.
			SetText();

			if(OriWidth==0)
			{
				OriWidth=Screen.width;
				OriHeight=Screen.height;
			}
			DebugNazoFlag=new int[200];
			DebugBoxItemNum=new int[5];
			DebugItemNum=new int[100];

			// A 0 in the main key falls back to the Bak copy, so the flag reads as set when either
			// key holds a nonzero value.
			FirstTime=PlayerPrefs.GetInt("FirstTime"+SaveName,0);
			if(FirstTime==0)
			{
				FirstTime=PlayerPrefs.GetInt("FirstTimeBak"+SaveName,0);
			}

			// Uses the same main-then-Bak fallback; the result decides whether the Load button is
			// shown.
			SavePlayData=PlayerPrefs.GetInt("SavePlayData"+SaveName,0);
			if(SavePlayData==0)
			{
				SavePlayData=PlayerPrefs.GetInt("SavePlayDataBak"+SaveName,0);
			}



			// Since OldKaizou starts at 0, a saved 0 changes no resolution, and only the height
			// readout from GetKaizou runs.
			Kaizou=PlayerPrefs.GetInt("Kaizou",0);
			StartKaizouButton(Kaizou);
			GetKaizou();
			DisplayResolutionText.text="Display Resolution";

			// -1 marks that no language was saved; StartLanguageButton then picks one from the
			// system language.
			Language=PlayerPrefs.GetInt("Language",-1);
			StartLanguageButton(Language);

			PlayBGM=PlayerPrefs.GetInt("PlayBGM",0);
			SetBGMButton(PlayBGM);

			// Every visit starts on the start menu, with settings and both confirmation panels
			// hidden.
			StartMenuObj.SetActive(true);
			SetteiMenuObj.SetActive(false);
			SaveOKPanelObj.SetActive(false);
			DelOKPanelObj.SetActive(false);

			SetFirstTime();

			if(Application.platform==RuntimePlatform.IPhonePlayer)
			{
				StartCoroutine(SetMacSplash());
			}



			// When isGousei is set, every object listed in GouseiFalseObj is hidden at startup.
			if(isGousei)
			{
				SetGouseiFalse();
			}
		}


		void Update()
		{
			// Escape is ignored while the quit prompt runs, because SetQuitAgain watches for the
			// second press itself.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(isQuit==false)
				{
					SetQuit ();
				}
			}
		}


		public GameObject[] GouseiFalseObj;
		public bool isGousei;
		void SetGouseiFalse()
		{
			for(int i=0; i<GouseiFalseObj.Length; i++)
			{
				GouseiFalseObj[i].SetActive(false);
			}
		}



		/// <summary>
		/// Only on iPhone, called from Start: shows MacSplashObj for two seconds the first time per
		/// run, then sets the static flag.
		/// </summary>
		IEnumerator SetMacSplash()
		{
			if(MacSplash==0)
			{
				MacSplashObj.SetActive(true);
				yield return new WaitForSeconds(2);
				MacSplashObj.SetActive(false);
				MacSplash=1;
			}
		}




		/// <summary>
		/// FirstTime 0 shows only New Game, 1 adds Continue, and any other value leaves both
		/// buttons as they were. The Load button depends only on SavePlayData.
		/// </summary>
		public void SetFirstTime()
		{
			if(FirstTime==0)
			{
				ContinueButtonObj.SetActive(false);
				NewGameButtonObj.SetActive(true);
			}
			else if(FirstTime==1)
			{
				ContinueButtonObj.SetActive(true);
				NewGameButtonObj.SetActive(true);
			}

			if(SavePlayData==0)
			{
				LoadButtonObj.SetActive(false);
			}
			else
			{
				LoadButtonObj.SetActive(true);
			}
		}


		/// <summary>
		/// Replaces the message arrays with built-in Japanese (index 0) and English (index 1) text,
		/// overriding Inspector values. SaveGameChuuiText has four entries: 0–1 warn that existing
		/// saved data is replaced, 2–3 just confirm a save.
		/// </summary>
		void SetText()
		{
			NewGameChuuiText=new string[2];
			NewGameChuuiText[0]="つづきからのデータは消えます\n必要であれば、設定画面から\nセーブしましょう。";
			NewGameChuuiText[1]="Saved data will be lost.\nYou can save in the setting screen.";


			SaveGameChuuiText=new string[4];
			SaveGameChuuiText[0]="以前のセーブデータは消えます。";
			SaveGameChuuiText[1]="Saved data will be lost.";

			SaveGameChuuiText[2]="セーブします。";
			SaveGameChuuiText[3]="Save the data.";


			DelGameChuuiText=new string[2];
			DelGameChuuiText[0]="セーブデータを消して、\nアプリを終了します。";
			DelGameChuuiText[1]="Delete the saved data \nand quit the application.";


			LoadGameChuuiText=new string[2];
			LoadGameChuuiText[0]="つづきからのデータは\n上書きされます。";
			LoadGameChuuiText[1]="Saved data will be overwritten.";

			OmakeSetumei=new string[2];
			OmakeSetumei[0]="遊び方\n\nジャンプボタンをタップして\n切株を飛びこえよう！\n\nぶつからずに何メートル\n走れるか挑戦してね！\n\n走るスピードはだんだん\n速くなっていきます。\nホネに当たると\nスピードダウンできるよ。\n\nコインを集めてガチャを回すと、\n他の犬が選べるようになります。\n\n犬は全部で5種類！\n\nさて、何メートル走れるかな！？";
			OmakeSetumei[1]="How to play\n\nTap Jump button &\nkeep running as long\nas you can! \n\nHit bones to slowdown.\n\nGet coins and try gacha.\nYou'll get different\nkinds of dog.\n\nWatching ads help you\nto get more coins.\n\nYou'll recieve coins\nas time presents.\nCollect all dogs!\n\nHow long can you run?";

			OmakeText=new string[2];
			OmakeText[0]="おまけゲーム\nで遊ぶ";
			OmakeText[1]="Play\nExtra\ngame";


			MainSetumei=new string[2];
			MainSetumei[0]="脱出ゲーム\nで遊ぶ";
			MainSetumei[1]="Play\nMyDog&\nMyRoom";

			APSetumei=new string[2];
			APSetumei[0]="ほかの\nアプリ\nで遊ぶ";
			APSetumei[1]="Play\nother\napps";

		}


		/// <summary>
		/// Plays clip a from AudioClipSound on this object's AudioSource; handlers use 0 for
		/// ordinary taps and 1 before loading a scene.
		/// </summary>
		public void PlaySound(int a, float vol)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioClipSound[a],vol);

		}


		//*********modoru
		public void PushModoruButton()
		{
			// While no quit prompt is running, the press undoes a step or opens the prompt; a
			// press during the prompt quits.
			PlaySound(0,1);
			if(isQuit==false)
			{
				SetQuit ();
			}
			else
			{
				Application.Quit();
			}
		}





		//*********BGM
		public void PushBGMButton(int a)
		{
			PlayBGM=a;

			// Every button is reset to scale 1 and ButtonOff before the chosen one gets scale 1.2
			// and ButtonOn, so only one looks selected. a must be a valid index.
			for(int i=0; i<PlayBGMButton.Length; i++)
			{
				PlayBGMButton[i].transform.localScale=new Vector3(1f,1f,1f);
				PlayBGMButton[i].GetComponent<Image>().color=ButtonOff;
			}
			PlayBGMButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			PlayBGMButton[a].GetComponent<Image>().color=ButtonOn;

			// The sound and the save happen only when the choice differs from the last stored one.
			if(PlayBGM!=OldPlayBGM)
			{
				PlaySound(0,1f);
				OldPlayBGM=PlayBGM;
				PlayerPrefs.SetInt("PlayBGM",PlayBGM);
			}
		}


		/// <summary>
		/// Same highlighting as PushBGMButton but silent; Start uses it to restore the saved
		/// choice.
		/// </summary>
		public void SetBGMButton(int a)
		{
			PlayBGM=a;

			for(int i=0; i<PlayBGMButton.Length; i++)
			{
				PlayBGMButton[i].transform.localScale=new Vector3(1f,1f,1f);
				PlayBGMButton[i].GetComponent<Image>().color=ButtonOff;
			}
			PlayBGMButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			PlayBGMButton[a].GetComponent<Image>().color=ButtonOn;

			if(PlayBGM!=OldPlayBGM)
			{
				OldPlayBGM=PlayBGM;
				PlayerPrefs.SetInt("PlayBGM",PlayBGM);
			}
		}



		//********LANGUAGE**********
		public void StartLanguageButton(int a)
		{
			// A Japanese system language gives 0 and any other gives 1, so a French system, for
			// example, gets the English texts.
			if(a==-1)
			{
				if(Application.systemLanguage==SystemLanguage.Japanese)
				{
					a=0;
				}
				else
				{
					a=1;
				}
				SetLanguageChange(a);
			}

			Language=a;
			for(int i=0; i<LanguageButton.Length; i++)
			{
				LanguageButton[i].transform.localScale=new Vector3(1f,1f,1f);
				LanguageButton[i].GetComponent<Image>().color=ButtonOff;
			}
			LanguageButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			LanguageButton[a].GetComponent<Image>().color=ButtonOn;

			// OldLanguage starts at 0, so a restored 0 is not written again.
			if(Language!=OldLanguage)
			{
				SetLanguageChange(a);
			}

			// Texts are rebuilt on every call, even with no change, so Start always applies the
			// current language.
			SetLanguageChangeObj();
		}


		public void PushLanguageButton(int a)
		{
			Language=a;
			for(int i=0; i<LanguageButton.Length; i++)
			{
				LanguageButton[i].transform.localScale=new Vector3(1f,1f,1f);
				LanguageButton[i].GetComponent<Image>().color=ButtonOff;
			}
			LanguageButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			LanguageButton[a].GetComponent<Image>().color=ButtonOn;

			// Unlike the startup path, texts are rebuilt only when the tapped language differs
			// from the last one applied.
			if(Language!=OldLanguage)
			{
				PlaySound(0,1f);
				SetLanguageChange(a);
				SetLanguageChangeObj();
			}
		}


		/// <summary>
		/// Records Language as the last applied value and stores it under the key "Language".
		/// </summary>
		void SetLanguageChange(int a)
		{
			OldLanguage=Language;
			PlayerPrefs.SetInt("Language",Language);
		}

		/// <summary>
		/// Each array is indexed by Language, so each needs an entry for every language button.
		/// </summary>
		void SetLanguageChangeObj()
		{
			TitleObjImage.sprite=TitleSprite[Language];

			NewGameObjText.text=NewGameText[Language];
			ContinueObjText.text=ContinueText[Language];
			StartObjText.text=StartText[Language];

			LoadObjText.text=LoadText[Language];
			SaveObjText.text=SaveText[Language];
			DeleteObjText.text=DeleteText[Language];

			NewGameChuuiObjText.text=NewGameChuuiText[Language];

			// With no saved data the confirm-only text at Language+2 is used; for example,
			// SavePlayData 0 with Language 1 reads index 3.
			if(SavePlayData==1)
			{
				SaveGameChuuiObjText.text=SaveGameChuuiText[Language];
			}
			else
			{
				SaveGameChuuiObjText.text=SaveGameChuuiText[Language+2];
			}

			DelGameChuuiObjText.text=DelGameChuuiText[Language];
			LoadGameChuuiObjText.text=LoadGameChuuiText[Language];


			OmakeTextObj.text=OmakeText[Language];

			MainGameText.text=MainSetumei[Language];

			APText.text=APSetumei[Language];

			OmakeSetumeiText.text=OmakeSetumei[Language];
		}




		//*******COLOR*******
		public void PushColorButton(int a)
		{
			// Only the scale marks the choice here; the index is stored under "Color" when it
			// changes.
			Color=a;
			for(int i=0; i<ColorButton.Length; i++)
			{
				ColorButton[i].transform.localScale=new Vector3(1f,1f,1f);
			}
			ColorButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);

			if(Color!=OldColor)
			{
				SetColorChange(a);
			}
		}

		void SetColorChange(int a)
		{
			OldColor=Color;
			PlayerPrefs.SetInt("Color",Color);
		}




		//*********KAIZOU***********
		
		public void StartKaizouButton(int a)
		{
			// Maps the index to a scale of the original size: 0→1, 1→2/3, 2→1/2, 3→1/3. Other
			// indices get highlighted but change no resolution.
			Kaizou=a;
			for(int i=0; i<KaizouButton.Length; i++)
			{
				KaizouButton[i].transform.localScale=new Vector3(1f,1f,1f);
				KaizouButton[i].GetComponent<Image>().color=ButtonOff;
			}
			KaizouButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			KaizouButton[a].GetComponent<Image>().color=ButtonOn;

			if(Kaizou!=OldKaizou)
			{
				if(a==0)
				{
					SetScreenChange(1);
				}
				else if(a==1)
				{
					SetScreenChange(0.6666667f);
				}
				else if(a==2)
				{
					SetScreenChange(0.5f);
				}
				else if(a==3)
				{
					SetScreenChange(0.33333334f);
				}					
			}

		}
		/// <summary>
		/// Same mapping as StartKaizouButton, with a tap sound when the choice changes.
		/// </summary>
		public void PushKaizouButton(int a)
		{
			Kaizou=a;
			for(int i=0; i<KaizouButton.Length; i++)
			{
				KaizouButton[i].transform.localScale=new Vector3(1f,1f,1f);
				KaizouButton[i].GetComponent<Image>().color=ButtonOff;
			}
			KaizouButton[a].transform.localScale=new Vector3(1.2f,1.2f,1.2f);
			KaizouButton[a].GetComponent<Image>().color=ButtonOn;

			if(Kaizou!=OldKaizou)
			{
				PlaySound(0,1);
				if(a==0)
				{
					SetScreenChange(1);
				}
				else if(a==1)
				{
					SetScreenChange(0.6666667f);
				}
				else if(a==2)
				{
					SetScreenChange(0.5f);
				}
				else if(a==3)
				{
					SetScreenChange(0.33333334f);
				}					
			}

		}

		void SetScreenChange(float screenRate)
		{
			// Example: an original of 1080×1920 at index 2 gives 540×960. At index 3 it gives
			// 360.0000072×640.0000128, which the int casts truncate to 360×640.
			int width = (int)(OriWidth * screenRate);
			int height = (int)(OriHeight * screenRate);

			// Requests fullscreen at 60 Hz, then stores the index and refreshes the height
			// readout.
			Screen.SetResolution(width,height,true,60);
			OldKaizou=Kaizou;
			PlayerPrefs.SetInt("Kaizou",Kaizou);

			StartCoroutine(CoKaizouButton());
		}

		void GetKaizou()
		{
			StartCoroutine(CoKaizouButton());
		}

		/// <summary>
		/// Waits one frame before reading Screen.height, so the value is read a frame after any
		/// resolution request.
		/// </summary>
		IEnumerator CoKaizouButton()
		{
			yield return 0;
			int height=Screen.height;
			HeightText.text="Height : "+height.ToString();
		}






		//******START*****
		public void PushSetteiButton()
		{
			// Any running quit prompt is cancelled before the settings open.
			PlaySound(0,1);

			//Quitのストップ
			StopQuitAgain();

			isSettei=true;
			StartMenuObj.SetActive(false);
			SetteiMenuObj.SetActive(true);

			// The save panel object is shown only once FirstTime marks earlier progress.
			if(FirstTime==0)
			{
				PlayDataSaveObj.SetActive(false);
			}
			else
			{
				PlayDataSaveObj.SetActive(true);
			}
		}
		public void PushSetteiModoruButton()
		{
			PlaySound(0,1);
			isSettei=false;
			StartMenuObj.SetActive(true);
			SetteiMenuObj.SetActive(false);

			// Refreshed here because a save made in settings sets SavePlayData to 1.
			if(SavePlayData==0)
			{
				LoadButtonObj.SetActive(false);
			}
			else
			{
				LoadButtonObj.SetActive(true);
			}

		}
		/// <summary>
		/// a picks the value stored under ResetData: 1 for New Game, -1 for the debug load, and
		/// anything else 0. isStart lets SetQuit hide StartButton and restore ButtonSet.
		/// </summary>
		public void PushGameStart(int a)
		{
			PlaySound(0,1);

			//Quitのストップ
			StopQuitAgain();

			isStart=true;
			if(a==1)
			{
				PlayerPrefs.SetInt ("ResetData"+SaveName,1);
				// The New Game warning appears only when earlier progress exists.
				if(FirstTime!=0)
				{
					NewGameChuuiObj.SetActive(true);
				}
			}
			else if(a==-1)
			{
				//デバッグにうつる処理
				PlayerPrefs.SetInt ("ResetData"+SaveName,-1);
				LoadGameChuuiObj.SetActive(true);
			}
			else
			{
				PlayerPrefs.SetInt ("ResetData"+SaveName,0);
			}
			StartButtonObj.SetActive(true);

			ButtonSet.SetActive(false);
		}
		public void PushLoadButton()
		{
			PlaySound(1,1);
			// Progress is marked in both keys before the scene loads, so the next title visit
			// shows Continue.
			PlayerPrefs.SetInt("FirstTime"+SaveName,1);
			PlayerPrefs.SetInt("FirstTimeBak"+SaveName,1);
			SceneManager.LoadScene("NYRoom");
		}

		void SetQuit()
		{
			// One press unwinds only the first matching state, in this order: start choice,
			// settings, extra-game explanation, then the main-game buttons.
			if(isStart==true)
			{
				isStart=false;
				StartButtonObj.SetActive(false);
				ButtonSet.SetActive(true);

				NewGameChuuiObj.SetActive(false);
				LoadGameChuuiObj.SetActive(false);
			}
			else if(isSettei==true)
			{
				isSettei=false;
				StartMenuObj.SetActive(true);
				SetteiMenuObj.SetActive(false);
			}
			else if(isOmake==true)
			{
				isOmake=false;
				OmakeSetumeiObj.SetActive(false);
			}
			else if(isMainGame==true)
			{
				isMainGame=false;
				ButtonSet.SetActive(false);
				OmakeGameButton.SetActive(true);
				MainGameButton.SetActive(true);
			}
			else
			{
				QuitCoroutine = StartCoroutine(SetQuitAgain());
			}
		}
		/// <summary>
		/// Alpha rises over the first second, holds at 1, then falls to 0 by three seconds. For
		/// example, time 0.4 gives 0.4, 1.5 gives 1 and 2.6 gives 0.4. At exactly 2 no branch
		/// matches, so the previous alpha stays.
		/// </summary>
		IEnumerator SetQuitAgain()
		{
			isQuit=true;
			float time=0;
			float al=0;

			Color col=new Color(1,1,1,0);
			OuitImageObj.SetActive(true);
			OuitImageObj.GetComponent<Image>().color = col;


			while(time<3)
			{
				// Yields before checking Escape, so the press that opened the prompt is not
				// counted as the second press.
				yield return 0;
				time+=Time.deltaTime;

				if(time<1)
				{
					al=time;
				}
				if(time>=1 && time<2)
				{
					al=1;
				}
				if(time>2)
				{
					al=3-time;
				}
				if(al<0)
				{
					al=0;
				}

				col.a=al;
				OuitImageObj.GetComponent<Image>().color = col;

				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Application.Quit();
				}
			}
			OuitImageObj.SetActive(false);

			isQuit=false;
		}

		/// <summary>
		/// Stops a running quit prompt, hides its image and clears isQuit, so the next Escape
		/// starts the prompt again.
		/// </summary>
		void StopQuitAgain()
		{
			if(QuitCoroutine!=null)
			{
				StopCoroutine(QuitCoroutine);
				OuitImageObj.SetActive(false);
				isQuit=false;
			}
		}


		public GameObject OmakeGameButton;
		public Text OmakeTextObj;
		public string[] OmakeText;

		public GameObject MainGameButton;

		public GameObject OmakeSetumeiObj;
		bool isOmake;
		public Text OmakeSetumeiText;
		public string[] OmakeSetumei;
		int OmakeStage;
		public GameObject OmakeContButton;

		bool isMainGame;
		public string[] MainSetumei;
		public Text MainGameText;

		public string[] APSetumei;
		public Text APText;

		/// <summary>
		/// Swaps the two game-choice buttons for ButtonSet; isMainGame lets SetQuit swap them back.
		/// </summary>
		public void PushMainGameButton()
		{
			PlaySound(0,1);

			//Quitのストップ
			StopQuitAgain();

			ButtonSet.SetActive(true);
			OmakeGameButton.SetActive(false);

			MainGameButton.SetActive(false);
			isMainGame=true;
		}
		public void PushOmakStarteButton()
		{
			PlaySound(1,1);
			SceneManager.LoadScene("DogRun");
		}
		public void PushOmakeContinueButton()
		{
		}
		/// <summary>
		/// isOmake lets SetQuit close the explanation panel, and the continue button stays hidden
		/// while OmakeStage is 0.
		/// </summary>
		public void PushOmakeSetumeiButton()
		{
			PlaySound(0,1);

			StopQuitAgain();
			isOmake=true;
			OmakeSetumeiObj.SetActive(true);

			//仮に最初から出現させない
			if(OmakeStage==0)
			{
				OmakeContButton.SetActive(false);
			}
		}
		public void PushOmakeCancelButton()
		{
			PlaySound(0,1);

			isOmake=false;
			OmakeSetumeiObj.SetActive(false);
		}








		/// <summary>
		/// Hides settings and opens the delete confirmation panel.
		/// </summary>
		public void SetDellAll()
		{
			PlaySound(0,1);
			SetteiMenuObj.SetActive(false);
			DelOKPanelObj.SetActive(true);
		}

		/// <summary>
		/// isAutoQuit stops the cancel handler from reopening settings once deletion starts.
		/// DeleteAll also removes the language, BGM and resolution choices.
		/// </summary>
		public void PushDelOkButton()
		{
			PlaySound(0,1);
			isAutoQuit=true;

			PlayerPrefs.Save();
			PlayerPrefs.DeleteAll();
			Application.Quit();
		}
		IEnumerator CoSetQuit()
		{
			PlayerPrefs.Save();
			yield return new WaitForSeconds(.5f);
			PlayerPrefs.DeleteAll();
			yield return new WaitForSeconds(.5f);
			Application.Quit();
		}

		public void PushDelCancelButton()
		{
			if(isAutoQuit==false)
			{
				PlaySound(0,1);
				SetteiMenuObj.SetActive(true);
				DelOKPanelObj.SetActive(false);
			}
		}
		public void PushSaveButton()
		{
			PlaySound(0,1);
			SetteiMenuObj.SetActive(false);
			SaveOKPanelObj.SetActive(true);
		}
		public void PushSaveCancelButton()
		{
			PlaySound(0,1);
			SetteiMenuObj.SetActive(true);
			SaveOKPanelObj.SetActive(false);
		}
		/// <summary>
		/// Copies progress into Debug-prefixed keys named prefix + SaveName + index. For example,
		/// NazoFlag slot 5 is read from "NazoFlagNewYearSaveName5" and written to
		/// "DebugNazoFlagNewYearSaveName5". The ranges come from the array sizes set in Start: 200,
		/// 5 and 100.
		/// </summary>
		public void PushDebugSave()
		{
			PlaySound(0,1);

			// All values are read first, then written in separate loops.
			for(int i=0; i<DebugNazoFlag.Length; i++)
			{
				DebugNazoFlag[i]=PlayerPrefs.GetInt("NazoFlag"+SaveName+i,0);
			}
			for(int i=0; i<DebugBoxItemNum.Length; i++)
			{
				DebugBoxItemNum[i]=PlayerPrefs.GetInt ("BoxItemNum"+SaveName+i,0);
			}
			for(int i=0; i<DebugItemNum.Length; i++)
			{
				DebugItemNum[i]=PlayerPrefs.GetInt ("ItemNum"+SaveName+i,0);
			}

			for(int i=0; i<DebugNazoFlag.Length; i++)
			{
				PlayerPrefs.SetInt("DebugNazoFlag"+SaveName+i,DebugNazoFlag[i]);
			}
			for(int i=0; i<DebugBoxItemNum.Length; i++)
			{
				PlayerPrefs.SetInt ("DebugBoxItemNum"+SaveName+i,DebugBoxItemNum[i]);
			}
			for(int i=0; i<DebugItemNum.Length; i++)
			{
				PlayerPrefs.SetInt ("DebugItemNum"+SaveName+i,DebugItemNum[i]);
			}

			//タップやヒント
			// Each counter falls back to its "Bak" key when the main one reads 0, and is then
			// written to both Debug copies.
			int tapCount = PlayerPrefs.GetInt ("TapCount"+SaveName,0);
			if(tapCount==0)
			{
				tapCount = PlayerPrefs.GetInt ("TapCountBak"+SaveName,0);
			}
			PlayerPrefs.SetInt("DebugTapCount"+SaveName,tapCount);
			PlayerPrefs.SetInt("DebugTapCountBak"+SaveName,tapCount);

			int hintCount = PlayerPrefs.GetInt ("HintCount"+SaveName,0);
			if(hintCount==0)
			{
				hintCount = PlayerPrefs.GetInt ("HintCountBak"+SaveName,0);
			}
			PlayerPrefs.SetInt("DebugHintCount"+SaveName,hintCount);
			PlayerPrefs.SetInt("DebugHintCountBak"+SaveName,hintCount);

			float timeCount = PlayerPrefs.GetFloat ("TimeCount"+SaveName,0);
			if(timeCount==0)
			{
				timeCount = PlayerPrefs.GetFloat ("TimeCountBak"+SaveName,0);
			}
			PlayerPrefs.SetFloat("DebugTimeCount"+SaveName,timeCount);
			PlayerPrefs.SetFloat("DebugTimeCountBak"+SaveName,timeCount);

			// Setting the flag in both keys makes the Load button appear on return to the start
			// menu and switches the save panel to its overwrite warning.
			SavePlayData=1;
			PlayerPrefs.SetInt ("SavePlayData"+SaveName,1);
			PlayerPrefs.SetInt ("SavePlayDataBak"+SaveName,1);

			if(SavePlayData==1)
			{
				SaveGameChuuiObjText.text=SaveGameChuuiText[Language];
			}
			else
			{
				SaveGameChuuiObjText.text=SaveGameChuuiText[Language+2];
			}

			SetteiMenuObj.SetActive(true);
			SaveOKPanelObj.SetActive(false);
		}
		/// <summary>
		/// Goes through PushGameStart(-1), so ResetData becomes -1 and the load warning panel
		/// opens.
		/// </summary>
		public void PushDebugLoad()
		{
			PushGameStart(-1);
		}


		/// <summary>
		/// Opens a developer store page in the browser, and iPhone gets a different page from the
		/// default.
		/// </summary>
		public void PushApButton()
		{
			string AddURL= "https://play.google.com/store/apps/developer?id=Example+Studio";

			if(Application.platform==RuntimePlatform.IPhonePlayer)
			{
				AddURL= "https://itunes.apple.com/us/developer/example-studio/id0000000000";
			}

			Application.OpenURL(AddURL);
		}





	}
}
