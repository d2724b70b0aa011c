/*
 * Shows a paged, bilingual text hint for the first unsolved puzzle and counts how many hints were
 * asked for. A hint tap is accepted only while the shared GuiManager tap flag is set. Accepting it
 * clears the flag and stores the new count. On phones it then hands off to the ads component, and
 * on other platforms it opens the hint at once. OpenHint picks the level from the room's puzzle
 * flags, then SetHintPanelText and the Next and Pre buttons page through that level's strings in
 * the current language. Closing hides the panel and gives taps back one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewYearName
{
	public class HintScript : MonoBehaviour 
	{
		public Sprite[] Hint0;
		public Sprite[] Hint1;
		public Sprite[] Hint2;
		public Sprite[] Hint3;
		public Sprite[] Hint4;
		public Sprite[] Hint5;
		public Sprite[] Hint6;
		public Sprite[] Hint7;
		public Sprite[] Hint8;
		public Sprite[] Hint9;
		public Sprite[] Hint10;
		public Sprite[] Hint11;
		public Sprite[] Hint12;
		public Sprite[] Hint13;
		public Sprite[] Hint14;
		public Sprite[] Hint15;

		public GameObject HintPanel;

		public UnityAds LinkUnityAds;
		public ChangeRoom LinkChangeRoom;
		public GuiManager LinkGuiManager;
		public TextController LinkTextController;
		/// <summary>
		/// Row of HintPanelText to show; -1 means every puzzle flag checked by SetHintLevel is
		/// already nonzero, so there is no hint to give.
		/// </summary>
		public int HintLevel = 0;

		public Text PageText;
		public GameObject NextButton;
		public GameObject PreButton;
		/// <summary>
		/// Zero-based page shown in the panel, while PageLeng is the page count of the current
		/// level, cached when the panel opens and used as the paging bound.
		/// </summary>
		public int PageNum = 0;
		public int PageLeng = 1;

		public int HintCount = 0;
		public Text HintText;

		public GameObject HintPanelTextObj;

		/// <summary>
		/// Indexed as [language][level][page]: language 0 holds the Japanese strings and 1 the
		/// English ones, chosen through LinkTextController.LanguageMode, and each level is an array
		/// of pages shown one at a time.
		/// </summary>
		private string[][][] HintPanelText;

		/// <summary>
		/// Suffix appended to PlayerPrefs keys, so the hint count is stored as
		/// "HintCountNewYearSaveName" and "HintCountBakNewYearSaveName".
		/// </summary>
		string SaveName = "NewYearSaveName";

		// Use this for initialization
		void Start () 
		{
			// The tables must exist before any hint opens, since every paging method indexes
			// HintPanelText.
			SetHintText();
		}

		// Update is called once per frame
		void Update () 
		{

		}

		public void SetHintText()
		{
			// Each language gets 50 level slots, and only the levels assigned below may be opened,
			// because the rest stay null and reading their Length would fail.
			HintPanelText = new string[2][][];
			HintPanelText[0] = new string[50][];
			HintPanelText[1] = new string[50][];


			HintPanelText[ 0][ 0] = new string[]{"踏み台を使って\n高い所を調べよう", "棚の上の\nモチーフをゲット！"};
			HintPanelText[ 0][ 1] = new string[]{"アイスクリームの色を\n壁の絵の鍵に\nあてはめよう", "アルファベットを\n数字に置き換える\nというヒントだよ", "A=1,B=2…と\n数字にしてみよう"};
			HintPanelText[ 0][ 2] = new string[]{"ガラスの\nショーケース下の鍵に\n数字を入力しよう", "LOVEを数字にして\nあてはめよう", "L=12,O=15,V=22,E=5", "棚の中から\nモチーフをゲット！"};
			HintPanelText[ 0][ 3] = new string[]{"ガラス窓に\nESP(R)ESSO\nと書いてあるね", "反転すると\n数字になるよ", "お菓子の家の下\n数字の鍵に\nあてはめよう", "正解は左から\n上段0223\n下段923"};
			HintPanelText[ 0][ 4] = new string[]{"ガラスケース上の\nペロペロキャンディーを\nチェックしよう", "お菓子の家の下\n下段の棚の鍵に\nあてはめよう", "赤い鍵をゲット！"};
			HintPanelText[ 0][ 5] = new string[]{"黒板のハートの\nデザインをチェック", "たてにABC…,横に123…\nという表になっているよ", "お菓子の家の\n入口の鍵に\nあてはめよう", "A-2＝上段中央\nB-3＝中段左\nE-4＝下段左\nE-6＝下段右", "クローバーの\nモチーフをゲット!"};
			HintPanelText[ 0][ 6] = new string[]{"窓のデザインを\nチェックしよう", "カウンター左下の鍵に\n数字を入れよう", "214", "ハートのかけらをゲット！"};
			HintPanelText[ 0][ 7] = new string[]{"テーブル横の壁に\nハートのイラストがあるよ", "チョコレートの\n形に注目しよう", "カウンター右下の鍵に\n形を入力しよう", "棚の中から\nモチーフをゲット！"};
			HintPanelText[ 0][ 8] = new string[]{"ドア横の棚を\nチェックしよう", "各段のプレートの色と\nプレゼントの数を\nチェックしよう\n裏側にもあるよ", "ガラスケース右の壁\n下段の鍵に\nプレゼントの数を入力", "黄＝3\nピンク＝2\n青＝6\n緑＝3", "棚の中から\nモチーフをゲット！"};
			HintPanelText[ 0][ 9] = new string[]{"窓のデザインを\nチェックしよう", "いま何時かな？", "時計をタップして\n時間をあわせよう", "11：15"};
			HintPanelText[ 0][10] = new string[]{"コーヒーマシン上の\nカップの色をチェック", "カップの棚の\nカップの色を\nそろえよう"};
			HintPanelText[ 0][11] = new string[]{"テーブルの上の\nマカロンの色をチェック", "壁のくまの絵の\nハートに書いてある\n文字をチェック", "カウンターの上の\nハートの箱の鍵に\nマカロンの色を並べよう"};
			HintPanelText[ 0][12] = new string[]{"ガラスケースの中の\nホワイトチョコの\n数をチェック", "ドア横の棚の鍵には\nチョコの数が入るよ"};

			HintPanelText[ 0][13] = new string[]{"集めた\nまりのアイテムを\n扇にあてはめよう。", "扇の下kから\n小さい鍵をゲット！"};
			HintPanelText[ 0][14] = new string[]{"鳥居の下の台の上に\n鏡餅をセットしよう。", "小さい鍵を使って\n脱出の鍵をゲット！"};

			HintPanelText[ 0][15] = new string[]{"靴下の形の鍵は、\n暖炉の上の靴下をチェック。", "左から\n緑・赤・ベージュ", "雪だるまの\nクッキーをゲット！"};
			HintPanelText[ 0][16] = new string[]{"お風呂のアヒルの謎は\n浮かんでいるアヒルの\n向きがヒント。", "アヒルのくちばしの向きを\nピンク＝左\n白＝上\n緑＝右\n黄＝下", "手袋の\nクッキーをゲット！"};
			HintPanelText[ 0][17] = new string[]{"３つ並んだドアの\n中央のドアの鍵は、", "大きなテーブルにある\nロウソクの色がヒント。", "花の右から時計回りに\n赤・黄・緑・赤・赤・黄・緑", "赤いフック棒をゲット！", "階段の上にある\n赤い鍵をゲット！"};
			HintPanelText[ 0][18] = new string[]{"赤い扉に集めた\nクッキーをあてはめて、\n赤い鍵を使おう。", "雪の\nクッキーをゲット！"};
			HintPanelText[ 0][19] = new string[]{"２階の右のドアの鍵は、\n星のリースがヒント。", "赤、黄、緑の\n星の数をチェック。", "赤＝６\n黄＝５\n緑＝７", "石の鍵をゲット！"};
			HintPanelText[ 0][20] = new string[]{"石の鍵を使って\n暖炉の扉を開けよう。", "煙突をのぼって\n脱出の鍵をゲット！"};





			// The English rows follow the Japanese ones level by level, but page counts can
			// differ. For example, level 5 has five Japanese pages and four English ones, so
			// paging always takes its length from the current language.
			HintPanelText[ 1][ 0] = new string[]{"Use stool and\ncheck high place.", "Get\nthe motif\non the shelf!"};
			HintPanelText[ 1][ 1] = new string[]{"Check frame\non the wall.", "Input 3 colors\nof 3 ice cream.\nYou'll see the hint\nfor PIN.", "Change alphabet\nto numbers."};
			HintPanelText[ 1][ 2] = new string[]{"Slove the key for\nthe shelf under\nthe show case.", "Change 'LOVE'\nto the numbers.", "L=12,O=15,V=22,E=5", "Get\nthe motif\nfrom the shelf!"};
			HintPanelText[ 1][ 3] = new string[]{"Check the window.\nFind 'ESP(R)ESSO' ", "Change the letters\nto the numbers.", "Input the numbers\nto the key under\nthe ginger bread house.", "0223\n      923"};
			HintPanelText[ 1][ 4] = new string[]{"Check the\nlolipops on\nthe show case.", "Imput the hight to\nthe key under\nthe ginger bread house.", "Get the red key!"};
			HintPanelText[ 1][ 5] = new string[]{"Check the heat\ndesign chart\non the black boad.", "It's the hint for the ginger bread house.", "A-2＝1st row,center\nB-3＝2nd row,left\nE-4＝3rd row,left\nE-6＝3rd row,right", "Get the motif!"};
			HintPanelText[ 1][ 6] = new string[]{"Check the window and\nfind numbers.", "Input 3 disit\nto the key\nunder the counter.", "2 14", "Get\nthe piece of heart!"};
			HintPanelText[ 1][ 7] = new string[]{"Check the wall paint\nnear the tables. ", "Chenk the shapes\nof chocolates.", "Input the shapes\nto the key\nunder the counter.", "Get the motif!"};
			HintPanelText[ 1][ 8] = new string[]{"Check the shelf\nby the door.", "How many gift boxes?\nCheck the plate colors.\nDon't forget\nthe back side.", "Input the numbers\nto the key near\nthe show case.", "Y=3\nP=2\nB=6\nG=3", "Get the motif!"};
			HintPanelText[ 1][ 9] = new string[]{"Check the window paint.", "What time is it now?", "Tap the clock and input the time.", "11：15"};
			HintPanelText[ 1][10] = new string[]{"Check the colors\nof cups on the\nespresso machine.", "Change the colors\nfor the cup shelf\non the wall."};
			HintPanelText[ 1][11] = new string[]{"Check the macaron.\nex.M=Blue.", "Check the bear and\nhis big heart\non the wall.", "Input the colors\nto the heart\nbox on the counter."};
			HintPanelText[ 1][12] = new string[]{"Check the white\nchocolate in\nthe show case.", "Input the numbers\nto the key on the shelf\nby the door."};

			HintPanelText[ 1][13] = new string[]{"Put the pink items\nto the fan flame.", "Get the small key!"};
			HintPanelText[ 1][14] = new string[]{"Set the rice cakes\nand orange under\nthe red gate.", "Get the main key!"};

			HintPanelText[ 1][15] = new string[]{"For the socks shape lock,\ncheck the socks above\nthe fireplace.", "Green・Red・Beige", "Get the snowman cookie!"};
			HintPanelText[ 1][16] = new string[]{"Check the ducks\nin the bathtub.", "Change the duck's\ndirection.\nP=Left,W=Up,\nG=Right,Y=Down", "Get the mitten cookie!"};
			HintPanelText[ 1][17] = new string[]{"Check the candles\non the dining table.", "Go to the center one\nof 3 doors.", "Start flower's right,\nclockwise,\n RYGRRYG.", "Get a red fook!", "Get a red key\nabove the stairs!"};
			HintPanelText[ 1][18] = new string[]{"Put cookies on\nthe red door.\nUse the red key.", "Get the snow flake cookie!"};
			HintPanelText[ 1][19] = new string[]{"Check the wreath with stars!", "Check each color and numbers. ", "Red=6\nYellow=5\nGreen=7", "Get the stone key!"};
			HintPanelText[ 1][20] = new string[]{"Use the stone key\nand open the fence.", "Going up the chimney\nand get the key!"};
		}

		/*------------------------------------------------
		 * タッチ関係
		 * ------------------------------------------------
		 */
		public void PushHintButton()
		{
			// isTapStart works as a lock shared with GuiManager: a tap while it is false is
			// ignored, and clearing it here blocks further taps until CoCloaseHint sets it again.
			if(! LinkGuiManager.isTapStart)
			{
				return;
			}
			LinkGuiManager.isTapStart = false;

			// The count is raised and saved under both keys before anything is shown, so it is
			// kept even if the hint never opens.
			HintCount += 1;
			HintText.text = "Hint : " + HintCount.ToString();
			PlayerPrefs.SetInt("HintCount" + SaveName, HintCount);
			PlayerPrefs.SetInt("HintCountBak" + SaveName, HintCount);
			// On Android and iOS the hint is not opened here and control passes to the ads
			// component instead; on every other platform the hint opens directly.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				LinkUnityAds.SetAdfuri();
			}
			else
			{
				OpenHint();
			}
		}

		public void PushBackMenu()
		{
			LinkGuiManager.PushBackMenuGui();
			LinkGuiManager.SetReturnTitle();
		}

		public void OpenHint()
		{
			// SetHintLevel must run first, since both the -1 check and SetHintPanelText read
			// HintLevel.
			SetHintLevel();
			HintPanel.SetActive(true);
			// The panel is switched on before the check and switched off again when there is no
			// unsolved puzzle, and tapping comes back as when the panel is closed.
			if(HintLevel == -1)
			{
				HintPanel.SetActive(false);
				StartCoroutine(CoCloaseHint());
			}
			else
			{
				SetHintPanelText();
			}
		}

		public void SetHintPanel(Sprite[] p)
		{
			// Shows page 0 of the current level in the current language; HintLevel must not be -1
			// here or the array index fails.
			HintPanelTextObj.GetComponent<Text>().text = HintPanelText[LinkTextController.LanguageMode][HintLevel][0];
		}

		/*------------------------------------------------
		 * ヒントページ「＜」「＞」の設定
		 * ------------------------------------------------
		 */
		public void SetHintPanelText()
		{
			// Every open starts on page one. For example, English level 1 has three pages, so the
			// label reads "1/3", Next is shown and Pre is hidden.
			PageText.text = "1" + "/" + HintPanelText[LinkTextController.LanguageMode][HintLevel].Length.ToString();
			NextButton.SetActive(false);
			if(HintPanelText[LinkTextController.LanguageMode][HintLevel].Length > 1)
			{
				NextButton.SetActive(true);
			}
			PreButton.SetActive(false);
			PageNum = 0;
			// PushNextButton and PushPreButton bound their paging by this cached length, so they
			// must only run after this method.
			PageLeng = HintPanelText[LinkTextController.LanguageMode][HintLevel].Length;
			HintPanelTextObj.GetComponent<Text>().text = HintPanelText[LinkTextController.LanguageMode][HintLevel][0];
		}

		public void PushNextButton()
		{
			// Clamps at the last page instead of wrapping: with PageLeng 3 and PageNum 2, a
			// further tap leaves PageNum at 2.
			PageNum += 1;
			if(PageNum == PageLeng)
			{
				PageNum = PageLeng - 1;
			}
			int pagenum = PageNum + 1;
			PageText.text = pagenum + "/" + PageLeng;
			if(PageNum > 0)
			{
				PreButton.SetActive(true);
			}

			// Reaching the last page hides Next, so PageNum 2 of 3 shows "3/3" with Next off and
			// Pre on.
			if(PageNum == PageLeng - 1)
			{
				NextButton.SetActive(false);
			}
			HintPanelTextObj.GetComponent<Text>().text = HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];

		}

		public void PushPreButton()
		{
			// Clamps at the first page. Pre is hidden again at page 0, and Next reappears once the
			// page is before the last one.
			PageNum -= 1;
			if(PageNum < 0)
			{
				PageNum = 0;
			}
			int pagenum = PageNum + 1;
			PageText.text = pagenum + "/" + PageLeng;
			if(PageNum == 0)
			{
				PreButton.SetActive(false);
			}
			if(PageNum < PageLeng - 1)
			{
				NextButton.SetActive(true);
			}
			HintPanelTextObj.GetComponent<Text>().text = HintPanelText[LinkTextController.LanguageMode][HintLevel][PageNum];
		}



		public void CloaseHint()
		{
			LinkGuiManager.SetNativeRoom(0);
			HintPanel.SetActive(false);
			// Taps are not restored at once but one frame later, through CoCloaseHint.
			StartCoroutine(CoCloaseHint());
		}

		IEnumerator CoCloaseHint()
		{
			// yield return 0 waits one frame, so isTapStart becomes true only on the frame after
			// the close.
			yield return 0;
			LinkGuiManager.isTapStart = true;
		}

		public void SetHintLevel()
		{
			// The checks run from the last level back to the first, so the last match wins and the
			// result is the lowest level whose flag is still 0. If NazoFlag[3] is 1 and
			// NazoFlag[6] and [8] are 0, HintLevel ends at 1; if every listed flag is nonzero, it
			// stays -1. Each level's flag index is fixed by this list rather than by position:
			// level 8 reads NazoFlag[5].
			HintLevel = -1;
			if(LinkChangeRoom.NazoFlag[32] == 0){HintLevel = 12;}
			if(LinkChangeRoom.NazoFlag[30] == 0){HintLevel = 11;}
			if(LinkChangeRoom.NazoFlag[28] == 0){HintLevel = 10;}
			if(LinkChangeRoom.NazoFlag[26] == 0){HintLevel = 9;}
			if(LinkChangeRoom.NazoFlag[05] == 0){HintLevel = 8;}
			if(LinkChangeRoom.NazoFlag[19] == 0){HintLevel = 7;}
			if(LinkChangeRoom.NazoFlag[17] == 0){HintLevel = 6;}
			if(LinkChangeRoom.NazoFlag[14] == 0){HintLevel = 5;}
			if(LinkChangeRoom.NazoFlag[12] == 0){HintLevel = 4;}
			if(LinkChangeRoom.NazoFlag[10] == 0){HintLevel = 3;}
			if(LinkChangeRoom.NazoFlag[08] == 0){HintLevel = 2;}
			if(LinkChangeRoom.NazoFlag[06] == 0){HintLevel = 1;}
			if(LinkChangeRoom.NazoFlag[03] == 0){HintLevel = 0;}
		}

		public void ScreenOrientationPortrait()
		{
			StartCoroutine(CoScreenOrientationPortrait());
		}

		IEnumerator CoScreenOrientationPortrait()
		{
			// The orientation changes one second after the call, not at once.
			yield return new WaitForSeconds(1.0f);
			Screen.orientation = ScreenOrientation.Portrait;
		}

		public void SetMuteFalseSendGuiM()
		{
			LinkGuiManager.SetMuteFalse();
		}

	}
}
