/*
 * Runs twelve numbered puzzle panels, 0 to 11. Each panel is opened by number, reset to its first
 * pictures, changed by taps and checked against a fixed answer. PushPanelOpenButton(a) refuses to
 * open when GuiManager.isMove is false or when that puzzle's NazoFlag entry is 1. Otherwise it
 * zeroes the puzzle's counters, shows panel a, sets isMove to false, turns off raycasts on the
 * current room's images and hides UIRootObj. Each PushCS…Button tap advances one slot's counter
 * and swaps its sprite, and each PushCS…OKButton compares every counter to the answer. On a match
 * it closes the panel, calls ChangeRoom.SetChangeRoom and undoes the opening steps, which
 * PushCloseButton also undoes without checking.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewYearName {
/// <summary>
/// Most puzzles keep three arrays that line up by slot index: an image per slot, one lettered
/// sprite array per slot, and an int array holding the sprite index each slot currently shows.
/// </summary>
public class PuzzleScript : MonoBehaviour
{
	//----参照スクリプト関連
	
	public GuiManager LinkGuiManager;			//GuiManager.cs格納用

	public ItemBox LinkItemBox;					//ItemBox.cs格納用

	/// <summary>
	/// Read for NazoFlag, both the solved checks and the current room index in NazoFlag[0]. Written
	/// through RoomChangeNum and SetChangeRoom when a puzzle is solved.
	/// </summary>
	public ChangeRoom LinkChangeRoom;			//ChangeRoom.cs格納用

	/// <summary>
	/// Every sound in this class goes through its PlaySound with a numeric id.
	/// </summary>
	public SoundScript LinkSoundScript;			//SoundScript.cs格納用

	//----参照スクリプト関連

	public GameObject PuzzleObj;

	/// <summary>
	/// Indexed by puzzle number. PushPanelOpenButton and PushCloseButton use their argument
	/// directly, and each OK handler closes its own fixed index, so the order here must match the
	/// numbers 0 to 11 used below.
	/// </summary>
	public GameObject[] PanelObj;


	public GameObject[] CSPreButton;   //画像変更するボタンのゲームオブジェクトを格納


	/// <summary>
	/// Slot i shows a sprite from the i-th lettered array: A for slot 0, B for slot 1 and so on.
	/// The same pairing holds for every puzzle below.
	/// </summary>
	public GameObject[] CSPreImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	/// <summary>
	/// Its Length is the wrap point for all four slots in PushCSPreButton, so arrays B, C and D
	/// need at least as many sprites or a tap indexes past their end.
	/// </summary>
	public Sprite[] CSPreSpriteA;   //CSPreImage[0]の画像を格納する


	public Sprite[] CSPreSpriteB;   //CSPreImage[1]の画像を格納する

	public Sprite[] CSPreSpriteC;   //CSPreImage[2]の画像を格納する


	public Sprite[] CSPreSpriteD;   //CSPreImage[3]の画像を格納する

	//現在表示されている絵柄のCSPreSprite番目を覚えておくための変数を用意してる
	public int[] CSPre;

	//////////

	public GameObject[] CSLoveButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSLoveImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSLoveSpriteA;   //CSLoveImage[0]の画像を格納する


	public Sprite[] CSLoveSpriteB;   //CSLoveImage[1]の画像を格納する

	public Sprite[] CSLoveSpriteC;   //CSLoveImage[2]の画像を格納する


	public Sprite[] CSLoveSpriteD;   //CSLoveImage[3]の画像を格納する

	//現在表示されている絵柄のCSLoveSprite番目を覚えておくための変数を用意してる
	public int[] CSLove;

	//////////

	public GameObject[] CSIceButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSIceImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSIceSpriteA;   //CSIceImage[0]の画像を格納する


	public Sprite[] CSIceSpriteB;   //CSIceImage[1]の画像を格納する

	public Sprite[] CSIceSpriteC;   //CSIceImage[2]の画像を格納する



	//現在表示されている絵柄のCSIceSprite番目を覚えておくための変数を用意してる
	public int[] CSIce;

	//////////

	public GameObject[] CSEspButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSEspImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	/// <summary>
	/// CSEspSpriteA.Length sets the wrap for all seven slots. PushCSEspOKButton needs index 10 in
	/// slot 0, so this array needs at least 11 sprites for the answer to be reachable.
	/// </summary>
	public Sprite[] CSEspSpriteA;   //CSEspImage[0]の画像を格納する


	public Sprite[] CSEspSpriteB;   //CSEspImage[1]の画像を格納する

	public Sprite[] CSEspSpriteC;   //CSEspImage[2]の画像を格納する


	public Sprite[] CSEspSpriteD;   //CSEspImage[3]の画像を格納する

	public Sprite[] CSEspSpriteE;   //CSEspImage[4]の画像を格納する


	public Sprite[] CSEspSpriteF;   //CSEspImage[5]の画像を格納する

	public Sprite[] CSEspSpriteG;   //CSEspImage[6]の画像を格納する

	//現在表示されている絵柄のCSEspSprite番目を覚えておくための変数を用意してる
	public int[] CSEsp;

	//////////

	public GameObject[] CSAmeButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSAmeImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSAmeSpriteA;   //CSAmeImage[0]の画像を格納する


	public Sprite[] CSAmeSpriteB;   //CSAmeImage[1]の画像を格納する

	public Sprite[] CSAmeSpriteC;   //CSAmeImage[2]の画像を格納する


	public Sprite[] CSAmeSpriteD;   //CSAmeImage[3]の画像を格納する

	public Sprite[] CSAmeSpriteE;   //CSAmeImage[4]の画像を格納する


	//現在表示されている絵柄のCSAmeSprite番目を覚えておくための変数を用意してる
	public int[] CSAme;

	//////////

	//家選択パズル
	public int[] CSHouseButton;   //数字状況を格納

	/// <summary>
	/// Markers lit one per entry, in press order. Opening the puzzle and the fifth press deactivate
	/// as many of them as CSHouseButton has entries, so this array must be at least that long.
	/// </summary>
	public GameObject[] CSHouseButtonObj;   //丸の状態

	/// <summary>
	/// Number of house entries so far, 0 to 4. A press that would make it 5 clears everything back
	/// to 0 instead.
	/// </summary>
	public int CSHouseNum;         //押した数を記録する

	///////////

	public GameObject[] CSDayButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSDayImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSDaySpriteA;   //CSDayImage[0]の画像を格納する


	public Sprite[] CSDaySpriteB;   //CSDayImage[1]の画像を格納する

	public Sprite[] CSDaySpriteC;   //CSDayImage[2]の画像を格納する

	//現在表示されている絵柄のCSDaySprite番目を覚えておくための変数を用意してる
	public int[] CSDay;

	///////////

	public GameObject[] CSHHButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSHHImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSHHSpriteA;   //CSHHImage[0]の画像を格納する


	public Sprite[] CSHHSpriteB;   //CSHHImage[1]の画像を格納する

	public Sprite[] CSHHSpriteC;   //CSHHImage[2]の画像を格納する

	//現在表示されている絵柄のCSHHSprite番目を覚えておくための変数を用意してる
	public int[] CSHH;

	///////////

	public GameObject[] CSTokeiButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSTokeiImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	/// <summary>
	/// Wrap length for both clock slots. The answer checks slot 0 against 11, so this needs at
	/// least 12 sprites, and CSTokeiSpriteB at least as many.
	/// </summary>
	public Sprite[] CSTokeiSpriteA;   //CSTokeiImage[0]の画像を格納する


	public Sprite[] CSTokeiSpriteB;   //CSTokeiImage[1]の画像を格納する

	//現在表示されている絵柄のCSTokeiSprite番目を覚えておくための変数を用意してる
	public int[] CSTokei;


	///////////

	public GameObject[] CSCupButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSCupImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSCupSpriteA;   //CSCupImage[0]の画像を格納する


	public Sprite[] CSCupSpriteB;   //CSCupImage[1]の画像を格納する

	public Sprite[] CSCupSpriteC;   //CSCupImage[2]の画像を格納する

	public Sprite[] CSCupSpriteD;   //CSCupImage[3]の画像を格納する

	public Sprite[] CSCupSpriteE;   //CSCupImage[4]の画像を格納する


	public Sprite[] CSCupSpriteF;   //CSCupImage[5]の画像を格納する

	public Sprite[] CSCupSpriteG;   //CSCupImage[6]の画像を格納する

	public Sprite[] CSCupSpriteH;   //CSCupImage[7]の画像を格納する

	public Sprite[] CSCupSpriteI;   //CSCupImage[8]の画像を格納する

	//現在表示されている絵柄のCSCupSprite番目を覚えておくための変数を用意してる
	public int[] CSCup;

	///////////

	public GameObject[] CSHButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSHImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSHSpriteA;   //CSHImage[0]の画像を格納する


	public Sprite[] CSHSpriteB;   //CSHImage[1]の画像を格納する

	public Sprite[] CSHSpriteC;   //CSHImage[2]の画像を格納する

	public Sprite[] CSHSpriteD;   //CSHImage[3]の画像を格納する


	public Sprite[] CSHSpriteE;   //CSHImage[4]の画像を格納する

	public Sprite[] CSHSpriteF;   //CSHImage[5]の画像を格納する

	public Sprite[] CSHSpriteG;   //CSHImage[6]の画像を格納する

	//現在表示されている絵柄のCSHSprite番目を覚えておくための変数を用意してる
	public int[] CSH;

	///////

	public GameObject[] CSWhiteButton;   //画像変更するボタンのゲームオブジェクトを格納


	public GameObject[] CSWhiteImage;   //画像変更するイメージのゲームオブジェクトを格納するよう


	public Sprite[] CSWhiteSpriteA;   //CSWhiteImage[0]の画像を格納する


	public Sprite[] CSWhiteSpriteB;   //CSWhiteImage[1]の画像を格納する

	public Sprite[] CSWhiteSpriteC;   //CSWhiteImage[2]の画像を格納する

	public Sprite[] CSWhiteSpriteD;   //CSWhiteImage[3]の画像を格納する

	public Sprite[] CSWhiteSpriteE;   //CSWhiteImage[4]の画像を格納する


	//現在表示されている絵柄のCSWhiteSprite番目を覚えておくための変数を用意してる
	public int[] CSWhite;

	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenBoxPanel(int a)
    {

    }

	/// <summary>
	/// Hides every panel but leaves isMove, the room image raycasts and UIRootObj as they are,
	/// unlike PushCloseButton.
	/// </summary>
	public void ClosePuzzlePanel()   //パズルを閉じる
	{

		for (int I = 0; I < PanelObj.Length; I++) {
			
			PanelObj[I].SetActive(false);

		}

			
	}

    /// <summary>
    /// Opens puzzle a. Only a's block runs its reset. That block's early return on a solved flag
    /// also skips the sound and panel steps at the end, so a solved puzzle does not reopen.
    /// </summary>
    public void PushPanelOpenButton(int a)//パズルを開ける
    {


		// This method itself sets isMove to false, so a second open request while a panel is
		// showing is ignored as well.
		if (LinkGuiManager.isMove == false) {return;}   //メニュー開いてる時は処理しないので終了

		// NazoFlag index 31 here is the number PushCSWhiteOKButton passes to SetChangeRoom. Every
		// block below pairs its flag index with its own OK handler the same way.
		if (a == 11) {   //白マグ

			if (LinkChangeRoom.NazoFlag [31] == 1) {
				return;
			}

			// Reset: each counter goes back to 0 and each slot shows sprite 0 of its own array, so
			// reopening discards earlier taps.
			for (int I = 0; I < CSWhite.Length; I++) {

				CSWhite [I] = 0;

				if (I == 0) {
					CSWhiteImage [I].GetComponent<Image> ().sprite = CSWhiteSpriteA [CSWhite [I]];
				} else if (I == 1) {
					CSWhiteImage [I].GetComponent<Image> ().sprite = CSWhiteSpriteB [CSWhite [I]];
				} else if (I == 2) {
					CSWhiteImage [I].GetComponent<Image> ().sprite = CSWhiteSpriteC [CSWhite [I]];
				} else if (I == 3) {
					CSWhiteImage [I].GetComponent<Image> ().sprite = CSWhiteSpriteD [CSWhite [I]];
				} else if (I == 4) {
					CSWhiteImage [I].GetComponent<Image> ().sprite = CSWhiteSpriteE [CSWhite [I]];
				}

			}

		}

		// Same reset for the seven-slot puzzle; its OK handler expects slots 1 and 5 to end at 0.
		if (a == 10) {   //９並び替え

			if (LinkChangeRoom.NazoFlag [29] == 1) {
				return;
			}

			for (int I = 0; I < CSH.Length; I++) {

				CSH[I] = 0;

				if (I == 0) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteA [CSH [I]];
				} else if (I == 1) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteB [CSH [I]];
				} else if (I == 2) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteC [CSH [I]];
				} else if (I == 3) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteD [CSH [I]];
				} else if (I == 4) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteE [CSH [I]];
				} else if (I == 5) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteF [CSH [I]];
				} else if (I == 6) {
					CSHImage [I].GetComponent<Image> ().sprite = CSHSpriteG [CSH [I]];
				}

			}

		}

		if (a == 9) {   //木像が飲んでいるもの

			if (LinkChangeRoom.NazoFlag [27] == 1) {
				return;
			}

			for (int I = 0; I < CSCup.Length; I++) {

				CSCup[I] = 0;

				if (I == 0) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteA [CSCup [I]];
				} else if (I == 1) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteB [CSCup [I]];
				} else if (I == 2) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteC [CSCup [I]];
				} else if (I == 3) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteD [CSCup [I]];
				} else if (I == 4) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteE [CSCup [I]];
				} else if (I == 5) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteF [CSCup [I]];
				} else if (I == 6) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteG [CSCup [I]];
				} else if (I == 7) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteH [CSCup [I]];
				} else if (I == 8) {
					CSCupImage [I].GetComponent<Image> ().sprite = CSCupSpriteI [CSCup [I]];
				}

			}

		}

		// Two slots only; both restart at sprite 0 even though the answer is far from it.
		if (a == 8) {   //時計の時刻

			if (LinkChangeRoom.NazoFlag [25] == 1) {
				return;
			}
				

			for (int I = 0; I < CSTokei.Length; I++) {

				CSTokei [I] = 0;

				if (I == 0) {
					CSTokeiImage [I].GetComponent<Image> ().sprite = CSTokeiSpriteA [CSTokei [I]];
				} else if (I == 1) {
					CSTokeiImage [I].GetComponent<Image> ().sprite = CSTokeiSpriteB [CSTokei [I]];
				}

			}

		}
			
		if (a == 7) {   //HH文字パズル

			if (LinkChangeRoom.NazoFlag [18] == 1) {
				return;
			}

			for (int I = 0; I < CSHH.Length; I++) {

				CSHH [I] = 0;

				if (I == 0) {
					CSHHImage [I].GetComponent<Image> ().sprite = CSHHSpriteA [CSHH [I]];
				} else if (I == 1) {
					CSHHImage [I].GetComponent<Image> ().sprite = CSHHSpriteB [CSHH [I]];
				} else if (I == 2) {
					CSHHImage [I].GetComponent<Image> ().sprite = CSHHSpriteC [CSHH [I]];
				}

			}

		}

		if (a == 6) {   //曜日パズル

			if (LinkChangeRoom.NazoFlag [16] == 1) {
				return;
			}


			for (int I = 0; I < CSDay.Length; I++) {

				CSDay [I] = 0;

				if (I == 0) {
					CSDayImage [I].GetComponent<Image> ().sprite = CSDaySpriteA [CSDay [I]];
				} else if (I == 1) {
					CSDayImage [I].GetComponent<Image> ().sprite = CSDaySpriteB [CSDay [I]];
				} else if (I == 2) {
					CSDayImage [I].GetComponent<Image> ().sprite = CSDaySpriteC [CSDay [I]];
				}

			}
				



		}

		// This puzzle has no sprites to reset. Stored choices become 0, markers are hidden and the
		// entry count restarts, the same state the fifth press in PushCSHouseButton leaves.
		if (a == 5) {   //家並び変え

			if (LinkChangeRoom.NazoFlag [13] == 1) {
				return;
			}


			for (int I = 0; I < CSHouseButton.Length; I++) {

				CSHouseButton [I] = 0;
				CSHouseButtonObj [I].SetActive (false);

			}

			CSHouseNum = 0;


		}
			
		if (a == 4) {   //アメ配列パズル

			if (LinkChangeRoom.NazoFlag [11] == 1) {
				return;
			}


			for (int I = 0; I < CSAme.Length; I++) {

				CSAme[I] = 0;

				if (I == 0) {
					CSAmeImage [I].GetComponent<Image> ().sprite = CSAmeSpriteA [CSAme [I]];
				} else if (I == 1) {
					CSAmeImage [I].GetComponent<Image> ().sprite = CSAmeSpriteB [CSAme [I]];
				} else if (I == 2) {
					CSAmeImage [I].GetComponent<Image> ().sprite = CSAmeSpriteC [CSAme [I]];
				} else if (I == 3) {
					CSAmeImage [I].GetComponent<Image> ().sprite = CSAmeSpriteD [CSAme [I]];
				} else if (I == 4) {
					CSAmeImage [I].GetComponent<Image> ().sprite = CSAmeSpriteE [CSAme [I]];
				}


			}




		}
				
		if (a == 3) { //エスパルーダ文字合わせ

			if (LinkChangeRoom.NazoFlag [9] == 1) {
				return;
			}

			for (int I = 0; I < CSEsp.Length; I++) {

				CSEsp[I] = 0;

				if (I == 0) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteA [CSEsp [I]];
				} else if (I == 1) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteB [CSEsp [I]];
				} else if (I == 2) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteC [CSEsp [I]];
				} else if (I == 3) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteD [CSEsp [I]];
				} else if (I == 4) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteE [CSEsp [I]];
				} else if (I == 5) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteF [CSEsp [I]];
				} else if (I == 6) {
					CSEspImage [I].GetComponent<Image> ().sprite = CSEspSpriteG [CSEsp [I]];
				}



			}





		}

		if (a == 2) {   //LOVE文字合わせ

			if (LinkChangeRoom.NazoFlag [7] == 1) {
				return;
			}

			for (int I = 0; I < CSLove.Length; I++) {

			CSLove[I] = 0;

				if (I == 0) {
					CSLoveImage [I].GetComponent<Image> ().sprite = CSLoveSpriteA [CSLove [I]];
				} else if (I == 1) {
					CSLoveImage [I].GetComponent<Image> ().sprite = CSLoveSpriteB [CSLove [I]];
				} else if (I == 2) {
					CSLoveImage [I].GetComponent<Image> ().sprite = CSLoveSpriteC [CSLove [I]];
				} else if (I == 3) {
					CSLoveImage [I].GetComponent<Image> ().sprite = CSLoveSpriteD [CSLove [I]];
				}

			}


		}

        if (a == 1)//製氷機模様絵柄合わせ
        {

			if (LinkChangeRoom.NazoFlag [6] == 1) {
				return;
			}

			for (int I = 0; I < CSIce.Length; I++) {

				CSIce[I] = 0;

				if (I == 0) {
					CSIceImage [I].GetComponent<Image> ().sprite = CSIceSpriteA [CSIce [I]];
				} else if (I == 1) {
					CSIceImage [I].GetComponent<Image> ().sprite = CSIceSpriteB [CSIce [I]];
				} else if (I == 2) {
					CSIceImage [I].GetComponent<Image> ().sprite = CSIceSpriteC [CSIce [I]];
				}

			}


        }


        if (a == 0)//不思議なプレゼントパズル
        {

			if (LinkChangeRoom.NazoFlag [4] == 1) {
				return;
			}

			for (int I = 0; I < CSPre.Length; I++) {

				CSPre[I] = 0;

				if (I == 0) {
					CSPreImage [I].GetComponent<Image> ().sprite = CSPreSpriteA [CSPre [I]];
				} else if (I == 1) {
					CSPreImage [I].GetComponent<Image> ().sprite = CSPreSpriteB [CSPre [I]];
				} else if (I == 2) {
					CSPreImage [I].GetComponent<Image> ().sprite = CSPreSpriteC [CSPre [I]];
				} else if (I == 3) {
					CSPreImage [I].GetComponent<Image> ().sprite = CSPreSpriteD [CSPre [I]];
				}


			}



        }



		// Reached only when no guard above returned. It also runs for any a that has no reset
		// block, so PanelObj[a] must exist for every number callers pass.
		PushPuzzleOpenSound ();   //パズル開く音

		PanelObj [a].SetActive(true);
		LinkGuiManager.isMove = false;


		// Turns off raycasts on the room's child images so taps go to the panel, not the room
		// behind it. Every exit path, close or solve, must call SetImageRayCast(true) to undo
		// this.
		SetImageRayCast (false);


		// Hidden after the panel is shown. PushCloseButton and each solved OK branch reactivate
		// it.
		LinkGuiManager.UIRootObj.SetActive (false);//アイテム拡大画面消すためにGui全体消す



    }






	/// <summary>
	/// Reverses the opening steps for panel a without checking the answer. Counters keep their
	/// values until the next open resets them.
	/// </summary>
	public void PushCloseButton(int a)   //パズル画面閉じるボタン
	{
		PushPuzzleCloseSound ();   //パズル閉じる音

		PanelObj [a].SetActive(false);
		LinkGuiManager.isMove = true;




		SetImageRayCast (true);



		LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




	}




	/// <summary>
	/// Advances slot a by one and wraps at CSWhiteSpriteA.Length. The answer needs 7 in slot 2, so
	/// with 8 sprites that slot goes 6, 7 on two taps, then 0 on the next. a must be 0 to 4,
	/// because the chain below picks slot a's own array.
	/// </summary>
	public void PushCSWhiteButton(int a)  //白マグで画像変更
	{



		PushPuzzleButtonSound ();//ボタン押した音

		// Only equality with the length is tested, so the counter relies on having been reset to 0
		// when the panel opened.
		CSWhite[a]++;

		if (CSWhite[a] == CSWhiteSpriteA.Length)
		{
			CSWhite[a] = 0;
		}

		if (a == 0) {
			CSWhiteImage [a].GetComponent<Image> ().sprite = CSWhiteSpriteA [CSWhite[a]];
		} else if (a == 1) {
			CSWhiteImage [a].GetComponent<Image> ().sprite = CSWhiteSpriteB [CSWhite[a]];
		} else if (a == 2) {
			CSWhiteImage [a].GetComponent<Image> ().sprite = CSWhiteSpriteC [CSWhite[a]];
		} else if (a == 3) {
			CSWhiteImage [a].GetComponent<Image> ().sprite = CSWhiteSpriteD [CSWhite[a]];
		} else if (a == 4) {
			CSWhiteImage [a].GetComponent<Image> ().sprite = CSWhiteSpriteE [CSWhite[a]];
		}


	}


	//白マグOKボタン
	public void PushCSWhiteOKButton()
	{ 

		// Answer as sprite indices per slot. On a mismatch only the fail sound plays, and the
		// panel and counters stay as they are.
		if (CSWhite[0] == 6&&CSWhite [1] == 2&&CSWhite [2] == 7&&CSWhite [3] == 4&&CSWhite [4] == 1) {
			PanelObj [11].SetActive (false);

			// RoomChangeNum is set before SetChangeRoom(31), the same number this puzzle's open
			// guard checks in NazoFlag.
			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (31);

			// Same restore steps as PushCloseButton (isMove, raycasts, UIRootObj), done here
			// because the panel was closed directly rather than through that method.
			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}


	}

	/////////////////////////////

	public void PushCSHButton(int a)  //A文字並び変えパズルで画像変更
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSH[a]++;

		// All seven slots wrap at CSHSpriteA.Length, not at the length of their own array.
		if (CSH[a] == CSHSpriteA.Length)
		{
			CSH[a] = 0;
		}

		if (a == 0) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteA [CSH[a]];
		} else if (a == 1) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteB [CSH[a]];
		} else if (a == 2) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteC [CSH[a]];
		} else if (a == 3) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteD [CSH[a]];
		} else if (a == 4) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteE [CSH[a]];
		} else if (a == 5) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteF [CSH[a]];
		} else if (a == 6) {
			CSHImage [a].GetComponent<Image> ().sprite = CSHSpriteG [CSH[a]];
		}


	}


	//A文字並び変えパズルOKボタン
	public void PushCSHOKButton()
	{ 

		// Slots 1 and 5 must stay at 0. Index 5 in slot 6 means CSHSpriteA needs at least 6
		// sprites.
		if (CSH [0] == 1&&CSH [1] == 0&&CSH [2] == 2&&CSH [3] == 3&&CSH [4] ==4 && CSH [5] == 0 && CSH[6] == 5) {
			PanelObj [10].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (29);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {

			PushPuzzleOkSound ();//パズル完成音


		}


	}

	/////////////////////////////////////////

	public void PushCSCupButton(int a)  
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSCup[a]++;

		// All nine cup slots wrap at CSCupSpriteA.Length.
		if (CSCup[a] == CSCupSpriteA.Length)
		{
			CSCup[a] = 0;
		}

		if (a == 0) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteA [CSCup[a]];
		} else if (a == 1) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteB [CSCup[a]];
		} else if (a == 2) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteC [CSCup[a]];
		} else if (a == 3) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteD [CSCup[a]];
		} else if (a == 4) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteE [CSCup[a]];
		} else if (a == 5) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteF [CSCup[a]];
		} else if (a == 6) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteG [CSCup[a]];
		} else if (a == 7) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteH [CSCup[a]];
		} else if (a == 8) {
			CSCupImage [a].GetComponent<Image> ().sprite = CSCupSpriteI [CSCup[a]];
		}


	}



	public void PushCSCupOKButton()
	{ 

		// Nine-slot answer whose highest index is 5, so CSCupSpriteA needs at least 6 sprites for
		// the wrap not to skip it.
		if (CSCup [0] == 3&&CSCup [1] == 2&&CSCup [2] == 0&&CSCup [3] == 2&&CSCup [4] == 5 && CSCup [5] == 3 && CSCup[6] == 5&&CSCup[7]==4&&CSCup[8]==3) {
			PanelObj [9].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (27);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {

			PushPuzzleOkSound ();//パズル完成音


		}


	}

	/////////////////////////////////


	public void PushCSTokeiButton(int a)  
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSTokei[a]++;

		// Both clock slots wrap at CSTokeiSpriteA.Length.
		if (CSTokei[a] == CSTokeiSpriteA.Length)
		{
			CSTokei[a] = 0;
		}

		if (a == 0) {
			CSTokeiImage [a].GetComponent<Image> ().sprite = CSTokeiSpriteA [CSTokei[a]];
		} else if (a == 1) {
			CSTokeiImage [a].GetComponent<Image> ().sprite = CSTokeiSpriteB [CSTokei[a]];
		} 


	}


	//時計で時刻を合わせるパズル



	public void PushCSTokeiOKButton()
	{ 

		// Slot 0 must reach 11 taps from the reset, and slot 1 only 3.
		if (CSTokei [0] == 11&&CSTokei [1] == 3) {
			PanelObj [8].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (25);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {

			PushPuzzleOkSound ();//パズル完成音


		}



		}

		//////////////

	public void PushCSHHButton(int a)  //HH文字並び変えパズルで画像変更
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSHH[a]++;

		// All three slots wrap at CSHHSpriteA.Length.
		if (CSHH[a] == CSHHSpriteA.Length)
		{
			CSHH[a] = 0;
		}

		if (a == 0) {
			CSHHImage [a].GetComponent<Image> ().sprite = CSHHSpriteA [CSHH[a]];
		} else if (a == 1) {
			CSHHImage [a].GetComponent<Image> ().sprite = CSHHSpriteB [CSHH[a]];
		} else if (a == 2) {
			CSHHImage [a].GetComponent<Image> ().sprite = CSHHSpriteC [CSHH[a]];
		} 



	}


	//HH文字パズルOKボタン
	public void PushCSHHOKButton()
	{

		// Highest index is 5, so CSHHSpriteA needs at least 6 sprites.
		if (CSHH [0] == 5&&CSHH [1] == 2&&CSHH [2] == 3) {
			PanelObj [7].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (18);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {

			PushPuzzleOkSound ();//パズル完成音


		}


	}

	/////////////////////////////////////////////

	//曜日パズル



	public void PushCSDayButton(int a)  
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSDay[a]++;

		// All three slots wrap at CSDaySpriteA.Length.
		if (CSDay[a] == CSDaySpriteA.Length)
		{
			CSDay[a] = 0;
		}

		if (a == 0) {
			CSDayImage [a].GetComponent<Image> ().sprite = CSDaySpriteA [CSDay[a]];
		} else if (a == 1) {
			CSDayImage [a].GetComponent<Image> ().sprite = CSDaySpriteB [CSDay[a]];
		} else if (a == 2) {
			CSDayImage [a].GetComponent<Image> ().sprite = CSDaySpriteC [CSDay[a]];
		} 



	}

	public void PushCSDayOKButton()
	{ 

		// Highest index is 4, so CSDaySpriteA needs at least 5 sprites.
		if (CSDay [0] == 2&&CSDay [1] == 1&&CSDay [2] == 4) {
			PanelObj [6].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (16);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {

			PushPuzzleOkSound ();//パズル完成音


		}



	}

	//////////////
	//家並び変え

	public void PushCSHouseButton(int a)  //家並び変えパズル
	{



		// Records house a as the next of up to four choices. Trace from 0: presses 1, 3, 6, 8 fill
		// slots 0 to 3, light markers 0 to 3 and leave CSHouseNum at 4. A fifth press clears all
		// slots and markers, sets the count to 0 and does not record itself.
		PushPuzzleButtonSound ();//ボタン押した音

		// Incremented before use, so the slot written is CSHouseNum - 1.
		CSHouseNum++;

		if (CSHouseNum < 5) {
			// Needs at least four entries in CSHouseButton and four markers in CSHouseButtonObj.
			CSHouseButton [CSHouseNum - 1] = a;
			CSHouseButtonObj [CSHouseNum - 1].SetActive (true);

		} else {

			// Fifth press: clear the same way the open reset does.
			for (int I = 0; I < CSHouseButton.Length; I++) {

				CSHouseButton [I] = 0;
				CSHouseButtonObj [I].SetActive (false);

			}

			CSHouseNum = 0;

		}



	}


	//家並び変えパズルOKボタン
	public void PushCSHouseOKButton()
	{

		// With fewer than four entries the fail sound plays without checking. More than four
		// cannot occur, because the fifth press resets.
		if (CSHouseNum == 4) {//４個入力してなければ判定では行かない


			// Order matters: the same four houses pressed in another order fail.
			if (CSHouseButton [0] == 1 && CSHouseButton [1] == 3 && CSHouseButton [2] == 6 && CSHouseButton [3] == 8) {
				PanelObj [5].SetActive (false);

				LinkChangeRoom.RoomChangeNum = 1;
				LinkChangeRoom.SetChangeRoom (13);

				LinkGuiManager.isMove = true;

				PushPuzzleOkOpenSound ();//パズル完成音

				SetImageRayCast (true);


				LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




			} else {

				PushPuzzleOkSound ();//パズル完成音


			}





		} else {
			PushPuzzleOkSound ();//パズル完成音

		}





	}



	///////////////////////////////

	//アメ配列パズルで画像変更
	public void PushCSAmeButton(int a)  
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSAme[a]++;

		// All five slots wrap at CSAmeSpriteA.Length.
		if (CSAme[a] == CSAmeSpriteA.Length)
		{
			CSAme[a] = 0;
		}

		if (a == 0) {
			CSAmeImage [a].GetComponent<Image> ().sprite = CSAmeSpriteA [CSAme[a]];
		} else if (a == 1) {
			CSAmeImage [a].GetComponent<Image> ().sprite = CSAmeSpriteB [CSAme[a]];
		} else if (a == 2) {
			CSAmeImage [a].GetComponent<Image> ().sprite = CSAmeSpriteC [CSAme[a]];
		} else if (a == 3) {
			CSAmeImage [a].GetComponent<Image> ().sprite = CSAmeSpriteD [CSAme[a]];
		} else if (a == 4) {
			CSAmeImage [a].GetComponent<Image> ().sprite = CSAmeSpriteE [CSAme[a]];
		} 



	}


	//アメ配列パズルOKボタン
	public void PushCSAmeOKButton()
	{ 

		// Answer uses indices 0 to 2 only, so three sprites per slot are enough to reach it.
		if (CSAme[0] == 0&&CSAme [1] == 1&&CSAme [2] == 2&&CSAme [3] == 0&&CSAme [4] == 1) {
			PanelObj [4].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (11);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}


	}
	///////////////////////////////

	//エスパルーダ文字合わせ

	public void PushCSEspButton(int a)  
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSEsp[a]++;

		// All seven slots wrap at CSEspSpriteA.Length.
		if (CSEsp[a] == CSEspSpriteA.Length)
		{
			CSEsp[a] = 0;
		}

		if (a == 0) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteA [CSEsp[a]];
		} else if (a == 1) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteB [CSEsp[a]];
		} else if (a == 2) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteC [CSEsp[a]];
		} else if (a == 3) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteD [CSEsp[a]];
		} else if (a == 4) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteE [CSEsp[a]];
		} else if (a == 5) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteF [CSEsp[a]];
		} else if (a == 6) {
			CSEspImage [a].GetComponent<Image> ().sprite = CSEspSpriteG [CSEsp[a]];
		} 



	}


	//エスパルーダ文字合わせOKボタン
	public void PushCSEspOKButton()
	{

		// Slot 0 needs 10, so every other slot array needs at least 11 sprites too, because all of
		// them wrap at A's length.
		if (CSEsp [0] == 10&&CSEsp [1] == 2&&CSEsp [2] == 2&&CSEsp [3] == 3&&CSEsp [4] == 9 && CSEsp [5] == 2 && CSEsp[6] == 3) {
			PanelObj [3].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (9);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}



	}

	///////////////////////////

	//LOVE文字合わせパズル
	public void PushCSLoveButton(int a)//LOVE文字合わせパズル
	{



		PushPuzzleButtonSound ();//ボタン押した音

		CSLove[a]++;

		// All four slots wrap at CSLoveSpriteA.Length.
		if (CSLove[a] == CSLoveSpriteA.Length)
		{
			CSLove[a] = 0;
		}

		if (a == 0) {
			CSLoveImage [a].GetComponent<Image> ().sprite = CSLoveSpriteA [CSLove[a]];
		} else if (a == 1) {
			CSLoveImage [a].GetComponent<Image> ().sprite = CSLoveSpriteB [CSLove[a]];
		} else if (a == 2) {
			CSLoveImage [a].GetComponent<Image> ().sprite = CSLoveSpriteC [CSLove[a]];
		} else if (a == 3) {
			CSLoveImage [a].GetComponent<Image> ().sprite = CSLoveSpriteD [CSLove[a]];
		} 



	}

	public void PushCSLoveOKButton()//LOVE文字パズル
	{

		// Highest index is 5, so CSLoveSpriteA needs at least 6 sprites.
		if (CSLove [0] == 3&&CSLove [1] == 4&&CSLove[2]==5&&CSLove[3]==1) {
			PanelObj [2].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (7);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}




		





	}


	/////////////////


	//製氷機模様絵柄合わせパズルで画像変更
	public void PushCSIceButton(int a)  
	{

		

		PushPuzzleButtonSound ();//ボタン押した音

		CSIce[a]++;

		// All three slots wrap at CSIceSpriteA.Length.
		if (CSIce[a] == CSIceSpriteA.Length)
		{
			CSIce[a] = 0;
		}

		if (a == 0) {
			CSIceImage [a].GetComponent<Image> ().sprite = CSIceSpriteA [CSIce[a]];
		} else if (a == 1) {
			CSIceImage [a].GetComponent<Image> ().sprite = CSIceSpriteB [CSIce[a]];
		} else if (a == 2) {
			CSIceImage [a].GetComponent<Image> ().sprite = CSIceSpriteC [CSIce[a]];
		} 

		

	}

    //製氷機模様絵柄合わせパズル		
	public void PushCSIceOKButton()
	{

		// Highest index is 5, so CSIceSpriteA needs at least 6 sprites.
		if (CSIce [0] == 1&&CSIce [1] == 3&&CSIce[2]==5) {
			PanelObj [1].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (6);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}


	}

    //不思議なプレゼントパズルで画像変更
    public void PushCSPreButton(int a)  
    {



		PushPuzzleButtonSound ();//ボタン押した音

        CSPre[a]++;

		// All four slots wrap at CSPreSpriteA.Length.
		if (CSPre[a] == CSPreSpriteA.Length)
		{
			CSPre[a] = 0;
		}

        if (a == 0) {
            CSPreImage [a].GetComponent<Image> ().sprite = CSPreSpriteA [CSPre[a]];
		} else if (a == 1) {
			CSPreImage [a].GetComponent<Image> ().sprite = CSPreSpriteB [CSPre[a]];
		} else if (a == 2) {
			CSPreImage [a].GetComponent<Image> ().sprite = CSPreSpriteC [CSPre[a]];
		} else if (a == 3) {
			CSPreImage [a].GetComponent<Image> ().sprite = CSPreSpriteD [CSPre[a]];
		} 



    }


    //不思議なプレゼントパズルOK
	public void PushCSPreOKButton()
	{

		// Highest index is 6, so CSPreSpriteA needs at least 7 sprites.
		if (CSPre [0] == 3&&CSPre [1] == 2&&CSPre[2]==6&&CSPre[3]==3) {
			PanelObj [0].SetActive (false);

			LinkChangeRoom.RoomChangeNum = 1;
			LinkChangeRoom.SetChangeRoom (4);

			LinkGuiManager.isMove = true;

			PushPuzzleOkOpenSound ();//パズル完成音

			SetImageRayCast (true);


			LinkGuiManager.UIRootObj.SetActive (true);//Gui全体を再表示する




		} else {
			
			PushPuzzleOkSound ();//パズル完成音


		}



	}

	//全部
	public void SetImageRayCast(bool a)   //パズル開閉時ボタン押せなくするか押せるようにする
	{

		// NazoFlag[0] picks which RoomUIObj entry is the current room. Enumerating a Transform
		// visits only its direct children, so images nested deeper keep their raycast setting.
		foreach (Transform child in LinkGuiManager.RoomUIObj[LinkChangeRoom.NazoFlag[0]].transform) {

			// Children without an Image are skipped, because Unity treats a missing component as
			// false here.
			if (child.gameObject.GetComponent<Image> ()) {
				child.gameObject.GetComponent<Image> ().raycastTarget = a;
			}



		}


	}



	//パズル画像ボタンを押した時のSE
	public void PushPuzzleButtonSound()
	{

		// Plays on every slot tap, before the counter changes; house presses also play it.
		LinkSoundScript.PlaySound (24,1.0f);

	}
		
	//パズル開く音

	public void PushPuzzleOpenSound()
	{

		LinkSoundScript.PlaySound (13,1.0f);

	}

	//パズル閉じる音

	public void PushPuzzleCloseSound()
	{

		LinkSoundScript.PlaySound (19,1.0f);

	}

	//パズル完成音

	public void PushPuzzleOkSound()
	{

		// Played by every OK handler when the answer does not match, and by PushCSHouseOKButton
		// when fewer than four houses were entered.
		LinkSoundScript.PlaySound (10,1.0f);

	}

	//パズル開く音

	public void PushPuzzleOkOpenSound()
	{

		// Played only by OK handlers on a correct answer, after SetChangeRoom and before raycasts
		// and the GUI are restored.
		LinkSoundScript.PlaySound (11,1.0f);

	}

	////////////////ガチャガチャ


	public void GachaCoinSound()
	{

		LinkSoundScript.PlaySound (16,1.0f);

	}

	public void GachaKaitenSound()
	{

		// The only sound here with 0.5f as its second argument; every other call passes 1.0f.
		LinkSoundScript.PlaySound (14,0.5f);

	}

	public void GachaSound()
	{

		LinkSoundScript.PlaySound (15,1.0f);

	}

	//木の人形が壊れる音を再生
	public void BreakeButaSound()
	{

		LinkSoundScript.PlaySound (17,1.0f);

	}
		



}
}
