/*
 * Keeps a 100-slot integer flag array as the record of progress, mirrors each slot into two
 * PlayerPrefs keys, and turns that progress into which named children of GuiManager's RoomObj and
 * RoomUIObj lists are active. Start picks a load or reset path from the ResetData key, fills the
 * flags and the tap, hint and time counters, then replays RoomChange so the scene matches saved
 * progress before GuiManager opens the first room. After that, SetChangeRoom and the Check methods
 * each read flags or the active state of named children, toggle more children, and write flags
 * back through PlayerPrefsSetInt, which updates the primary and backup key together. The
 * coroutines play short timed sequences and each ends by setting GuiManager.isMove back to true;
 * all but CoSetTenbin also clear it themselves when they begin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace NewYearName
{
    public class ChangeRoom : MonoBehaviour
    {
        /// <summary>
        /// Holds the RoomObj and RoomUIObj collections that almost every method indexes by room
        /// number and then searches with transform.Find; it must be assigned before Start runs, and
        /// every room index and child name used below must exist, because Find returns null for a
        /// missing name and the following .gameObject access then throws.
        /// </summary>
        public GuiManager LinkGuiManager;
        public TextController LinkTextController;
        /// <summary>
        /// Read for ItemFlag slots 2, 3 and 4 in SetTenBin, and asked to delete slots 3 and 4 in
        /// CoSetTenbin.
        /// </summary>
        public ItemBox LinkItemBox;
        /// <summary>
        /// Plays the effects requested by SetEffect and receives EffNumFals(5) during CoCheckFood.
        /// </summary>
        public SoundScript LinkSoundScript;
        /// <summary>
        /// Receives the loaded hint count in Start, which also writes it into its HintText label.
        /// </summary>
        public HintScript LinkHintScript;

        //ナゾのアイディごとのフラグ　0なし　1クリアした情報
        public int[] NazoFlag;
        /// <summary>
        /// Only its world position is read, as the point SetEffect pulls effect positions toward.
        /// </summary>
        public GameObject CanvasCameraObj;
        /// <summary>
        /// SetChangeRoom writes this value into the chosen slot; with the default 1 the write
        /// matches the ==1 tests in RoomChange, while any other value is stored but makes
        /// RoomChange skip that slot's block.
        /// </summary>
        public int RoomChangeNum = 1;//0.ZZZZ 1.1 2.2
        /// <summary>
        /// First slot of the CheckPenPen group: with 34 the method reads and writes slots 34 to 42
        /// and hides UI children -35, -37, -39 and -41; it must stay at or below 91 so that
        /// ChangeZ0 + 8 still fits the 100-slot array.
        /// </summary>
        public int ChangeZ0 = 34;
        public int Z0Item0 = 5;
        public int Z0Item1 = 6;
        public int Z0Item2 = 7;
        public int Z0Item3 = 8;
        /// <summary>
        /// Room that CheckPenPen inspects and updates; the completion UI entry -57 is always looked
        /// up in RoomUIObj[21], whatever this holds.
        /// </summary>
        public int Z0Current = 21;//0B
        /// <summary>
        /// Room in which CheckPenPen reveals child E on completion.
        /// </summary>
        public int Z0Back = 3;

        /// <summary>
        /// First slot of the CheckCookie group: with 47 the method uses slots 47 to 55 and the UI
        /// children -48, -50, -52 and -54; like ChangeZ0 it must stay at or below 91.
        /// </summary>
        public int ChangeX0 = 47;
        public int X0Item0 = 9;
        public int X0Item1 = 10;
        public int X0Item2 = 11;
        public int X0Item3 = 12;
        /// <summary>
        /// Room that CheckCookie inspects; its completion UI entry -64 is always looked up in
        /// RoomUIObj[22], whatever this holds.
        /// </summary>
        public int X0Current = 22;
        /// <summary>
        /// Room in which CheckCookie reveals child F on completion.
        /// </summary>
        public int X0Back = 3;

        /// <summary>
        /// Placed between each key prefix and the slot index, so every key this class writes has
        /// the form prefix + SaveName (+ index), e.g. NazoFlag + SaveName + 7 for slot 7.
        /// </summary>
        private string SaveName = "NewYearSaveName";

        // Start is called before the first frame update
        void Start()
        {
            // Each Start allocates a fresh 100-slot array, replacing any Inspector values, and the
            // ResetData key then picks one of three paths. A value of 1 zeroes every stored flag
            // and counter key, but the in-memory array stays all zeros and the counters keep
            // whatever they held. A value of -1 copies the Debug-prefixed keys into the live keys.
            // Any other value, including a missing key read as 0, loads saved progress.
            NazoFlag = new int[100];
            int resetdata = PlayerPrefs.GetInt("ResetData" + SaveName, 0);
            if (resetdata == 1)
            {
                //0、デバックモード
                for (int i = 0; i < NazoFlag.Length; i++)
                {
                    // Both the primary and the Bak copy are cleared; if only one were cleared, the
                    // normal path's fallback read would bring the other value back on the next
                    // launch.
                    PlayerPrefs.SetInt("NazoFlag" + SaveName + i, 0);
                    PlayerPrefs.SetInt("NazoFlagBak" + SaveName + i, 0);
                }
                PlayerPrefs.SetInt("HintCount" + SaveName, 0);
                PlayerPrefs.SetInt("HintCountBak" + SaveName, 0);

                PlayerPrefs.SetInt("TapCount" + SaveName, 0);
                PlayerPrefs.SetInt("TapCountBak" + SaveName, 0);
                PlayerPrefs.SetFloat("TimeCount" + SaveName, 0);
                PlayerPrefs.SetFloat("TimeCountBak" + SaveName, 0);
            }
            else if (resetdata == -1)
            {
                //1、開発環境
                for (int i = 0; i < NazoFlag.Length; i++)
                {
                    // Seeds the live flags from the Debug keys and writes them to both primary and
                    // backup keys, so a later launch on the normal path loads this same state.
                    NazoFlag[i] = PlayerPrefs.GetInt("DebugNazoFlag" + SaveName + i, 0);
                    PlayerPrefs.SetInt("NazoFlag" + SaveName + i, NazoFlag[i]);
                    PlayerPrefs.SetInt("NazoFlagBak" + SaveName + i, NazoFlag[i]);
                }

                // Each counter falls back to its Debug…Bak key only when the Debug key reads 0,
                // the same primary-then-backup rule the normal path uses.
                LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCount" + SaveName, 0);
                if(LinkGuiManager.TapCount == 0)
                {
                    LinkGuiManager.TapCount = PlayerPrefs.GetInt("DebugTapCountBak" + SaveName, 0);
                }

                LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCount" + SaveName, 0);
                if(LinkHintScript.HintCount == 0)
                {
                    LinkHintScript.HintCount = PlayerPrefs.GetInt("DebugHintCountBak" + SaveName, 0);
                }

                LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCount" + SaveName, 0);
                if (LinkGuiManager.TimeCount == 0)
                {
                    LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("DebugTimeCountBak" + SaveName, 0);
                }

                // The resolved counters are stored under both live keys so that the normal path
                // reads them on later launches.
                PlayerPrefs.SetInt("HintCount" + SaveName, LinkHintScript.HintCount);
                PlayerPrefs.SetInt("HintCountBak" + SaveName, LinkHintScript.HintCount);
                PlayerPrefs.SetInt("TapCount" + SaveName, LinkGuiManager.TapCount);
                PlayerPrefs.SetInt("TapCountBak" + SaveName, LinkGuiManager.TapCount);
                PlayerPrefs.SetFloat("TimeCount" + SaveName, LinkGuiManager.TimeCount);
                PlayerPrefs.SetFloat("TimeCountBak" + SaveName, LinkGuiManager.TimeCount);
            }
            else
            {
                //2、コンシューマ
                for (int i = 0; i < NazoFlag.Length; i++)
                {
                    // A primary value of 0 counts as missing and the backup key is read instead:
                    // with slot 3's primary at 0 and its Bak at 1, slot 3 loads as 1. A primary 0
                    // therefore never overrides a non-zero backup.
                    NazoFlag[i] = PlayerPrefs.GetInt("NazoFlag" + SaveName + i, 0);
                    if (NazoFlag[i] == 0) { NazoFlag[i] = PlayerPrefs.GetInt("NazoFlagBak" + SaveName + i, 0); }
                }
                // The same fallback applies to each counter, so a saved tap count of 0 is replaced
                // by TapCountBak whenever that key is non-zero.
                LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCount" + SaveName, 0);
                if (LinkGuiManager.TapCount == 0) { LinkGuiManager.TapCount = PlayerPrefs.GetInt("TapCountBak" + SaveName, 0); }

                LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCount" + SaveName, 0);
                if (LinkHintScript.HintCount == 0) { LinkHintScript.HintCount = PlayerPrefs.GetInt("HintCountBak" + SaveName, 0); }

                // The float is compared with exactly 0, so only a stored time of exactly zero
                // triggers the backup read.
                LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCount" + SaveName, 0);
                if (LinkGuiManager.TimeCount == 0) { LinkGuiManager.TimeCount = PlayerPrefs.GetFloat("TimeCountBak" + SaveName, 0); }
            }


            // The labels are refreshed after whichever path ran, so they show the loaded values,
            // or on the reset path whatever the counters already held.
            LinkHintScript.HintText.text = "Hint : " + LinkHintScript.HintCount;
            LinkGuiManager.TapText.text = "Tap : " + LinkGuiManager.TapCount;
            LinkGuiManager.SetTimeText(LinkGuiManager.TimeCount);

            // RoomChange must run after the flags are filled and before SetStartRoom and
            // StartOpenPuzzle, so rooms already show saved progress when the first one is opened.
            RoomChange();//フラグ読み込み直後位置あわせるために行う
            LinkGuiManager.SetStartRoom();
            LinkGuiManager.StartOpenPuzzle();
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Stores RoomChangeNum in slot f, in memory and in both saved keys, then replays all of
        /// RoomChange instead of only block f, so every condition is applied again. f must be 0–99.
        /// With the default RoomChangeNum, SetChangeRoom(5) sets slot 5 to 1, and the replay shows
        /// RoomObj[4] D and RoomObj[3] E and hides UI -5.
        /// </summary>
        public void SetChangeRoom(int f)
        {
            NazoFlag[f] = RoomChangeNum;
            PlayerPrefs.SetInt("NazoFlag" + SaveName + f, NazoFlag[f]);
            PlayerPrefs.SetInt("NazoFlagBak" + SaveName + f, NazoFlag[f]);
            RoomChange();
        }

        /// <summary>
        /// Walks slots 1 to 45 in ascending order and, for each slot equal to exactly 1, activates
        /// or deactivates fixed named children; a slot at 0, 2 or any other value skips its block.
        /// No block is ever undone, so objects tied to unset slots keep whatever state the scene or
        /// earlier calls gave them, and running it twice with the same flags sets the same states
        /// again.
        /// </summary>
        void RoomChange()
        {
            if (NazoFlag[1] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[7].transform.Find("B").gameObject.SetActive(true);
                // UI children named with a minus sign and a number, such as -1 here, are hidden or
                // shown by these blocks; the name is a child name searched with Find, so renaming
                // one in the scene silently detaches it from its slot.
                LinkGuiManager.RoomUIObj[0].transform.Find("-1").gameObject.SetActive(false);
            }
            // RoomObj[4] B shown here and RoomObj[3] C shown by slot 3 are children that InuChange
            // also hides, so an InuChange call with a value other than 1 leaves them hidden until
            // the next replay.
            if (NazoFlag[2] == 1)
            {
                LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[4].transform.Find("-2").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[3].transform.Find("5").gameObject.SetActive(true);
            }
            if (NazoFlag[3] == 1)
            {
                LinkGuiManager.RoomObj[5].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-3").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
            }
            // Slot 4 shows the -5 UI and slot 5's block below hides it again; because blocks run
            // in index order, once both slots are 1 the later block wins and -5 stays hidden. The
            // same show-then-hide pairing holds for -8 (slots 7, 8), -10 (9, 10), -12 (11, 12),
            // -14 (13, 14), -17 (16, 17), -19 (18, 19), -26 (25, 26), -28 (27, 28), -30 (29, 30),
            // -32 (31, 32) and -40 (39, 40).
            if (NazoFlag[4] == 1)
            {
                LinkGuiManager.RoomObj[4].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[4].transform.Find("-5").gameObject.SetActive(true);
            }
            if (NazoFlag[5] == 1)
            {
                LinkGuiManager.RoomObj[4].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[4].transform.Find("-5").gameObject.SetActive(false);
            }
            if (NazoFlag[6] == 1)
            {
                LinkGuiManager.RoomObj[11].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[1].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[11].transform.Find("12").gameObject.SetActive(true);
            }
            if (NazoFlag[7] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-8").gameObject.SetActive(true);
            }
            if (NazoFlag[8] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-8").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("G").gameObject.SetActive(true);
            }
            if (NazoFlag[9] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-10").gameObject.SetActive(true);
            }
            if (NazoFlag[10] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-10").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("I").gameObject.SetActive(true);
            }
            if (NazoFlag[11] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("J").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-12").gameObject.SetActive(true);
            }
            if (NazoFlag[12] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("G").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[9].transform.Find("-12").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("K").gameObject.SetActive(true);
            }
            if (NazoFlag[13] == 1)
            {
                LinkGuiManager.RoomObj[16].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[9].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("L").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[16].transform.Find("-14").gameObject.SetActive(true);
            }
            if (NazoFlag[14] == 1)
            {
                LinkGuiManager.RoomObj[16].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[9].transform.Find("I").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("M").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[16].transform.Find("-14").gameObject.SetActive(false);
            }
            if (NazoFlag[15] == 1)
            {
                LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[1].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[21].transform.Find("-15").gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[21].transform.Find("22").gameObject.SetActive(true);
            }
            if (NazoFlag[16] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-17").gameObject.SetActive(true);
            }
            if (NazoFlag[17] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-17").gameObject.SetActive(false);
            }
            if (NazoFlag[18] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-19").gameObject.SetActive(true);
            }
            if (NazoFlag[19] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-19").gameObject.SetActive(false);
            }
            // Slots 20, 33, 34, 36 and 37 each show one child of RoomObj[3] (N, O, P, Q, R) and
            // one of RoomObj[5] (C to G) and hide their own UI entry in RoomUIObj[5].
            if (NazoFlag[20] == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("N").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[5].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-20").gameObject.SetActive(false);
            }
            // Slots 21, 22, 23, 24 and 35 each reveal one piece in RoomObj[25] and then call
            // CheckEspItem. All flags are loaded before the replay, so the first call can already
            // see all five set and hide the pieces; the later blocks each switch one piece back
            // on, and the call after each block is what leaves the pieces hidden and G shown in
            // the end.
            if (NazoFlag[21] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[25].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-21").gameObject.SetActive(false);
                CheckEspItem();
            }
            if (NazoFlag[22] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("G").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[25].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-22").gameObject.SetActive(false);
                CheckEspItem();
            }
            if (NazoFlag[23] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("J").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[25].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-23").gameObject.SetActive(false);
                CheckEspItem();
            }
            // Only the value 1 enters this block; CoCoinOtoshi stores 2 in slot 24, after which
            // replays skip it.
            if (NazoFlag[24] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("I").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[25].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-24").gameObject.SetActive(false);
                CheckEspItem();
            }
            if (NazoFlag[25] == 1)
            {
                LinkGuiManager.RoomObj[19].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[19].transform.Find("-26").gameObject.SetActive(true);
            }
            if (NazoFlag[26] == 1)
            {
                LinkGuiManager.RoomObj[19].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[19].transform.Find("-26").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[2].transform.Find("E").gameObject.SetActive(true);
            }
            if (NazoFlag[27] == 1)
            {
                LinkGuiManager.RoomObj[19].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[19].transform.Find("-28").gameObject.SetActive(true);
            }
            if (NazoFlag[28] == 1)
            {
                LinkGuiManager.RoomObj[19].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[19].transform.Find("-28").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[2].transform.Find("G").gameObject.SetActive(true);
            }
            if (NazoFlag[29] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("K").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-30").gameObject.SetActive(true);
            }
            if (NazoFlag[30] == 1)
            {
                LinkGuiManager.RoomObj[24].transform.Find("L").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[24].transform.Find("-30").gameObject.SetActive(false);
            }
            if (NazoFlag[31] == 1)
            {
                LinkGuiManager.RoomObj[6].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[6].transform.Find("-32").gameObject.SetActive(true);
            }
            if (NazoFlag[32] == 1)
            {
                LinkGuiManager.RoomObj[6].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[6].transform.Find("-32").gameObject.SetActive(false);
            }
            if (NazoFlag[33] == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("O").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[5].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-33").gameObject.SetActive(false);
            }
            if (NazoFlag[34] == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("P").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-34").gameObject.SetActive(false);
            }
            if (NazoFlag[35] == 1)
            {
                LinkGuiManager.RoomObj[25].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[24].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-35").gameObject.SetActive(false);
                CheckEspItem();
            }
            if (NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("Q").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-36").gameObject.SetActive(false);
            }
            if (NazoFlag[37] == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("R").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-37").gameObject.SetActive(false);
            }
            // This block runs after the slot 35 block, so the -38 UI entry that CheckEspItem may
            // have shown is hidden again once slot 38 is 1.
            if (NazoFlag[38] == 1)
            {
                LinkGuiManager.RoomObj[25].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[24].transform.Find("N").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[25].transform.Find("-38").gameObject.SetActive(false);
            }
            // Hides -39 and shows -40; slot 40's block follows and hides -40, so when both slots
            // are 1 neither entry remains.
            if (NazoFlag[39] == 1)
            {
                LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("S").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-39").gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[5].transform.Find("-40").gameObject.SetActive(true);
            }
            if (NazoFlag[40] == 1)
            {
                LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("T").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[5].transform.Find("-40").gameObject.SetActive(false);
            }
            // Slots 41, 42 and 43 only hide their own UI entry here and leave the combined display
            // to CheckHeartItem, which looks at all three together.
            if(NazoFlag[41] == 1)
            {
                LinkGuiManager.RoomUIObj[26].transform.Find("-41").gameObject.SetActive(false);
                CheckHeartItem();
            }
            if(NazoFlag[42] == 1)
            {
                LinkGuiManager.RoomUIObj[26].transform.Find("-42").gameObject.SetActive(false);
                CheckHeartItem();
            }
            if (NazoFlag[43] == 1)
            {
                LinkGuiManager.RoomUIObj[26].transform.Find("-43").gameObject.SetActive(false);
                CheckHeartItem();
            }
            // Runs after the three heart blocks, so the -44 entry that CheckHeartItem shows when
            // 41–43 are all set is hidden again once slot 44 is 1.
            if (NazoFlag[44] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("J").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("M").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[26].transform.Find("-44").gameObject.SetActive(false);
            }
            if (NazoFlag[45] == 1)
            {
                LinkGuiManager.RoomObj[27].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[27].transform.Find("-45").gameObject.SetActive(false);
            }

            


        }

        public void CheckHeartItem()
        {
            //先に離して消す
            LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);

            if (NazoFlag[41] == 1 && NazoFlag[42] == 1 && NazoFlag[43] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[26].transform.Find("I").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[26].transform.Find("-44").gameObject.SetActive(true);
            }
            else if(NazoFlag[41] == 1 && NazoFlag[42] == 1 )
            {
                LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
            }
            else if (NazoFlag[42] == 1 && NazoFlag[43] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
            }
            else if (NazoFlag[43] == 1 && NazoFlag[41] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);
            }
            else if (NazoFlag[41] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(true);
            }
            else if (NazoFlag[42] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
            }
            else if (NazoFlag[43] == 1)
            {
                LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
            }

            
        }

        /// <summary>
        /// All-or-nothing: only when slots 21–24 and 35 are all 1 does it hide RoomObj[25] B–F,
        /// show the combined piece G with matching objects in rooms 24 and 2, and show the -38
        /// entry; if any slot is not 1 it changes nothing.
        /// </summary>
        public void CheckEspItem()
        {
            if(NazoFlag[35] == 1 && NazoFlag[21] == 1 && NazoFlag[22] == 1 && NazoFlag[23] == 1 && NazoFlag[24] == 1)
            {
                LinkGuiManager.RoomObj[25].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[25].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[25].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[25].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[25].transform.Find("F").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[25].transform.Find("G").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[24].transform.Find("M").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[2].transform.Find("I").gameObject.SetActive(true);

                LinkGuiManager.RoomUIObj[25].transform.Find("-38").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Same all-or-nothing pattern for slots 54–57: with all four at 1 it swaps RoomObj[29] B–E
        /// and RoomObj[3] J–M for RoomObj[29] F and RoomObj[3] N and shows UI -58. It only reads
        /// flags. CoCheckFood sets slot 54 and ChechHouseki sets slot 57.
        /// </summary>
        public void CheckOugiItem()
        {
            if (NazoFlag[54] == 1 && NazoFlag[55] == 1 && NazoFlag[56] == 1 && NazoFlag[57] == 1)
            {
                LinkGuiManager.RoomObj[29].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[29].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[29].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[29].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("J").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("K").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("L").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[3].transform.Find("M").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[29].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[3].transform.Find("N").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[29].transform.Find("-58").gameObject.SetActive(true);
            }
        }

        public void CheckJyubakoItem()
        {
            if (NazoFlag[36] == 1 && NazoFlag[37] == 1 && NazoFlag[38] == 1 && NazoFlag[39] == 1)
            {
                LinkGuiManager.RoomObj[17].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[17].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[17].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[17].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[17].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[1].transform.Find("I").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[17].transform.Find("-40").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// With slots 34 and 35 both at 1, shows D in rooms 9 and 32 and the -36 entry in
        /// RoomUIObj[32]; otherwise it does nothing.
        /// </summary>
        public void CheckHoshiYuki()
        {
            if (NazoFlag[34] == 1 && NazoFlag[35] == 1)
            {
                LinkGuiManager.RoomObj[9].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[32].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[32].transform.Find("-36").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// With slots 10–13 all at 1, replaces children B–E with F in both RoomObj[0] and
        /// RoomObj[22] and shows -14 in RoomUIObj[22]; otherwise it does nothing.
        /// </summary>
        public void CheckPresent()
        {
            if(NazoFlag[10] == 1 && NazoFlag[11] == 1 && NazoFlag[12] == 1 && NazoFlag[13] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[22].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[22].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[22].transform.Find("D").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[22].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[22].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[22].transform.Find("-14").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Hides RoomObj[3] C and RoomObj[4] A and B first, and shows RoomObj[3] C, RoomObj[4] B
        /// and UI 20 only when a is 1. Any other a leaves all three hidden, and A is not shown
        /// again here. The UI entry 20 is only ever switched on.
        /// </summary>
        public void InuChange(int a)
        {
            LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[4].transform.Find("A").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(false);
            if(a == 1)
            {
                LinkGuiManager.RoomObj[3].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[4].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[4].transform.Find("20").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Treats slots 34, 35 and 36 as three digits, each 0, 1 or 2, hides all 27 children named
        /// 0 to 26 in RoomObj[0], then shows exactly one. The shown name is 9 × slot34 + 3 × slot35
        /// + slot36, so 1, 2, 0 gives 9 + 6 + 0 = 15, the branch that shows 15. If any of the three
        /// slots holds a value outside 0–2, no branch matches and all 27 stay hidden.
        /// </summary>
        public void CheckKasa()
        {
            LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(false);


            if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("0").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("1").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("2").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("3").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("4").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("5").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("6").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("7").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 0 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("8").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("9").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("10").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("11").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("12").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("13").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("14").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("15").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("16").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 1 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("17").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("18").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("19").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 0 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("20").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("21").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("22").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 1 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("23").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 0)
            {
                LinkGuiManager.RoomObj[0].transform.Find("24").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 1)
            {
                LinkGuiManager.RoomObj[0].transform.Find("25").gameObject.SetActive(true);
            }
            else if (NazoFlag[34] == 2 && NazoFlag[35] == 2 && NazoFlag[36] == 2)
            {
                LinkGuiManager.RoomObj[0].transform.Find("26").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Runs its test at most once per save: when slot 61 is already 1 the empty first branch
        /// does nothing. Otherwise it tests the active state of RoomObj[2] children J, K, L and M
        /// rather than flags. When all four are visible it records slot 61 and shows O and the UI
        /// entry 14. RoomChange's slot 38 block is one place that makes J visible.
        /// </summary>
        public void CheckColorItem()
        {
            if(NazoFlag[61] == 1)
            {
            }
            else
            {
                if (LinkGuiManager.RoomObj[2].transform.Find("J").gameObject.activeSelf && LinkGuiManager.RoomObj[2].transform.Find("K").gameObject.activeSelf && LinkGuiManager.RoomObj[2].transform.Find("L").gameObject.activeSelf && LinkGuiManager.RoomObj[2].transform.Find("M").gameObject.activeSelf)
                {
                    NazoFlag[61] = 1;
                    PlayerPrefsSetInt(61, 1);
                    LinkGuiManager.RoomObj[2].transform.Find("O").gameObject.SetActive(true);
                    LinkGuiManager.RoomUIObj[2].transform.Find("14").gameObject.SetActive(true);
                }
            }
        }

        //ひきだしは特別
        public void CheckHikidashi()
        {
            // Unlike CheckColorItem it is re-evaluated on every call. When RoomObj[15] children C
            // to G are all active it shows UI -53 and saves slot 52 as 1; otherwise it hides -53
            // and saves 0. Hiding any one of the five children therefore clears the flag again on
            // the next call.
            if(LinkGuiManager.RoomObj[15].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[15].transform.Find("D").gameObject.activeSelf && 
                LinkGuiManager.RoomObj[15].transform.Find("E").gameObject.activeSelf && LinkGuiManager.RoomObj[15].transform.Find("F").gameObject.activeSelf && 
                LinkGuiManager.RoomObj[15].transform.Find("G").gameObject.activeSelf)
            {
                LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(true);
                NazoFlag[52] = 1;
                PlayerPrefsSetInt(52, 1);
            }
            else
            {
                LinkGuiManager.RoomUIObj[15].transform.Find("-53").gameObject.SetActive(false);
                NazoFlag[52] = 0;
                PlayerPrefsSetInt(52, 0);
            }
        }


        public void CheckCookie()
        {

            // Slot indices come from ChangeX0, so changing that field moves the whole group. With
            // the default 47, f1 to f9 are 47 to 55, and the even offsets give the UI names -48,
            // -50, -52 and -54.
            int f1 = ChangeX0;
            int f2 = ChangeX0 + 1;
            string f2Name = "-" + f2;
            int f3 = ChangeX0 + 2;
            int f4 = ChangeX0 + 3;
            string f4Name = "-" + f4;
            int f5 = ChangeX0 + 4;
            int f6 = ChangeX0 + 5;
            string f6Name = "-" + f6;
            int f7 = ChangeX0 + 6;
            int f8 = ChangeX0 + 7;
            string f8Name = "-" + f8;
            int f9 = ChangeX0 + 8;

            int roomNum = X0Current;
            int backRoomNum = X0Back;

            // Child names are a prefix plus a digit, giving X0, XX1, XXX2 and XXXX3: each piece is
            // a separately named child of the same room.
            string Zname = "X";
            string Zname2 = "XX";
            string Zname3 = "XXX";
            string Zname4 = "XXXX";

            //配列を使うと名称がかえられずおかしくなる

            string Z0 = "0";
            string Z1 = "1";
            string Z2 = "2";
            string Z3 = "3";


            // Completes only when all four pieces are active. It then hides the four step UI
            // entries, shows B in the checked room and F in the back room, and shows -64 in
            // RoomUIObj[22], an index fixed in code instead of taken from X0Current.
            if (LinkGuiManager.RoomObj[roomNum].transform.Find(Zname + Z0).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname2 + Z1).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname3 + Z2).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname4 + Z3).gameObject.activeSelf)
            {
                //UIの名称を変えてあげる
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f2Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f4Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f6Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f8Name).gameObject.SetActive(false);

                LinkGuiManager.RoomObj[roomNum].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[backRoomNum].transform.Find("F").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[22].transform.Find("-64").gameObject.SetActive(true);

                // The four step slots (47, 49, 51, 53 by default) are set to 0 and the group's
                // last slot (55) to 1, in memory and in both saved keys, so only the final slot of
                // the group remains set.
                NazoFlag[f1] = 0;
                PlayerPrefsSetInt(f1, 0);
                NazoFlag[f3] = 0;
                PlayerPrefsSetInt(f3, 0);
                NazoFlag[f5] = 0;
                PlayerPrefsSetInt(f5, 0);
                NazoFlag[f7] = 0;
                PlayerPrefsSetInt(f7, 0);
                
                NazoFlag[f9] = 1;
                PlayerPrefsSetInt(f9, 1);
            }
        }

        public void CheckPenPen()
        {

            // Uses the same layout as CheckCookie but is driven by ChangeZ0: with 34 the group
            // covers slots 34 to 42. That range overlaps slots read by RoomChange, CheckKasa,
            // CheckHoshiYuki and CheckJyubakoItem, so completion here changes what those show
            // next.
            int f1 = ChangeZ0;
            int f2 = ChangeZ0 + 1;
            string f2Name = "-" + f2;
            int f3 = ChangeZ0 + 2;
            int f4 = ChangeZ0 + 3;
            string f4Name = "-" + f4;
            int f5 = ChangeZ0 + 4;
            int f6 = ChangeZ0 + 5;
            string f6Name = "-" + f6;
            int f7 = ChangeZ0 + 6;
            int f8 = ChangeZ0 + 7;
            string f8Name = "-" + f8;
            int f9 = ChangeZ0 + 8;

            int roomNum = Z0Current;
            int backRoomNum = Z0Back;

            // The searched children are Z0, ZZ1, ZZZ2 and ZZZZ3 in the room given by Z0Current, 21
            // by default.
            string Zname = "Z";
            string Zname2 = "ZZ";
            string Zname3 = "ZZZ";
            string Zname4 = "ZZZZ";

            //配列を使うと名称がかえられずおかしくなる

            string Z0 = "0";
            string Z1 = "1";
            string Z2 = "2";
            string Z3 = "3";


            // On completion it hides the step UI entries -35, -37, -39 and -41 (default values),
            // shows B in room 21 and E in room 3, and shows -57 in RoomUIObj[21], an index fixed
            // in code.
            if (LinkGuiManager.RoomObj[roomNum].transform.Find(Zname+Z0).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname2+Z1).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname3+Z2).gameObject.activeSelf && LinkGuiManager.RoomObj[roomNum].transform.Find(Zname4+Z3).gameObject.activeSelf)
            {
                //UIの名称を変えてあげる
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f2Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f4Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f6Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f8Name).gameObject.SetActive(false);

                LinkGuiManager.RoomObj[roomNum].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[backRoomNum].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[21].transform.Find("-57").gameObject.SetActive(true);

                // Clears slots 34, 36, 38 and 40 and sets 42 (defaults); clearing 34 and 36 also
                // changes the digit pattern that CheckKasa reads.
                NazoFlag[f1] = 0;
                PlayerPrefsSetInt(f1, 0);
                NazoFlag[f3] = 0;
                PlayerPrefsSetInt(f3, 0);
                NazoFlag[f5] = 0;
                PlayerPrefsSetInt(f5, 0);
                NazoFlag[f7] = 0;
                PlayerPrefsSetInt(f7, 0);
                NazoFlag[f9] = 1;
                PlayerPrefsSetInt(f9, 1);
            }
        }

        

        public void CheckFood()
        {
            // All indices are fixed here: step slots 65, 67, 69 and 71, step UI entries -66, -68,
            // -70 and -72, result slot 73, checked room 16, back room 3.
            int f1 = 65;
            string f2Name = "-66";
            int f3 = 67;
            string f4Name = "-68";
            int f5 = 69;
            string f6Name = "-70";
            int f7 = 71;
            string f8Name = "-72";
            int f9 = 73;

            int roomNum = 16;
            int backRoomNum = 3;

            //配列を使うと名称がかえられずおかしくなる
            string Z0 = "Z";
            string Z1 = "ZZ";
            string Z2 = "ZZZ";
            string Z3 = "ZZZZ";

            // Digits are paired with prefixes in the order 3, 2, 0, 1, so the searched names are
            // Z3, ZZ2, ZZZ0 and ZZZZ1, unlike CheckDoll's Z0 to ZZZZ3.
            string Zname0 = "3";
            string Zname1 = "2";
            string Zname2 = "0";
            string Zname3 = "1";

            

            // Besides the four pieces, slot 44 must be exactly 1; that slot's RoomChange block is
            // the one that shows RoomObj[26] J and RoomObj[0] M.
            if(
                LinkGuiManager.RoomObj[roomNum].transform.Find(Z0 + Zname0).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z1 + Zname1).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z2 + Zname2).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z3 + Zname3).gameObject.activeSelf
                &&NazoFlag[44] == 1)
            {
                //UIの名称を変えてあげる
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f2Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f4Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f6Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f8Name).gameObject.SetActive(false);

                // On completion it shows E in room 16 and D in room 3 and shows the -74 entry in
                // the same room's UI, then clears the step slots and sets slot 73.
                LinkGuiManager.RoomObj[roomNum].transform.Find("E").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[backRoomNum].transform.Find("D").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find("-74").gameObject.SetActive(true);


                NazoFlag[f1] = 0;
                PlayerPrefsSetInt(f1, 0);
                NazoFlag[f3] = 0;
                PlayerPrefsSetInt(f3, 0);
                NazoFlag[f5] = 0;
                PlayerPrefsSetInt(f5, 0);
                NazoFlag[f7] = 0;
                PlayerPrefsSetInt(f7, 0);
                NazoFlag[f9] = 1;
                PlayerPrefsSetInt(f9, 1);
            }
        }

        


        public void CheckDoll()
        {
            // Fixed indices: step slots 50, 52, 54 and 56, UI entries -51, -53, -55 and -57,
            // result slot 58, checked room 23, back room 2. Clearing slot 54 also undoes one of
            // the four conditions CheckOugiItem needs, since CoCheckFood sets that slot to 1.
            int f1 = 50;
            string f2Name = "-51";
            int f3 = 52;
            string f4Name = "-53";
            int f5 = 54;
            string f6Name = "-55";
            int f7 = 56;
            string f8Name = "-57";
            int f9 = 58;

            int roomNum = 23;
            int backRoomNum = 2;

            //配列を使うと名称がかえられずおかしくなる


            string Z0 = "Z";
            string Z1 = "ZZ";
            string Z2 = "ZZZ";
            string Z3 = "ZZZZ";

            string Zname0 = "0";
            string Zname1 = "1";
            string Zname2 = "2";
            string Zname3 = "3";

            // The searched names are Z0, ZZ1, ZZZ2 and ZZZZ3 in room 23; all four must be active.
            if (
                LinkGuiManager.RoomObj[roomNum].transform.Find(Z0 + Zname0).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z1 + Zname1).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z2 + Zname2).gameObject.activeSelf
                && LinkGuiManager.RoomObj[roomNum].transform.Find(Z3 + Zname3).gameObject.activeSelf)
            {
                //UIの名称を変えてあげる
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f2Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f4Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f6Name).gameObject.SetActive(false);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find(f8Name).gameObject.SetActive(false);

                // On completion it shows B in room 23 and J in room 2 and shows the -59 entry,
                // then clears slots 50, 52, 54 and 56 and sets 58.
                LinkGuiManager.RoomObj[roomNum].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[backRoomNum].transform.Find("J").gameObject.SetActive(true);
                LinkGuiManager.RoomUIObj[roomNum].transform.Find("-59").gameObject.SetActive(true);

                NazoFlag[f1] = 0;
                PlayerPrefsSetInt(f1, 0);
                NazoFlag[f3] = 0;
                PlayerPrefsSetInt(f3, 0);
                NazoFlag[f5] = 0;
                PlayerPrefsSetInt(f5, 0);
                NazoFlag[f7] = 0;
                PlayerPrefsSetInt(f7, 0);
                NazoFlag[f9] = 1;
                PlayerPrefsSetInt(f9, 1);
            }
        }

        /// <summary>
        /// Drops the Pos child of RoomObj[3] to the height of Pos2 over one second with movement
        /// locked, waits 0.2 s, swaps Pos and ZZCoin for Pos2 and ZZCoin2, shows UI -25 and saves 2
        /// in slot 24.
        /// </summary>
        private IEnumerator CoCoinOtoshi()
        {
            LinkGuiManager.isMove = false;
            GameObject cointr = LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject;
            // The target height is read once from Pos2, and the start height is captured from Pos
            // before the loop, so each frame interpolates across the same fixed span even though
            // Pos itself moves.
            Vector3 ToPos = LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.transform.position;
            Vector3 ToVec = cointr.transform.position;
            float tim = 0;
            float tim2 = 0;
            while (true)
            {
                tim += Time.deltaTime;
                // Eases in quadratically with t = 1.2 × elapsed², so 0.5 s gives t = 0.3, 30 % of
                // the drop. Mathf.Lerp clamps t at 1, so the object reaches Pos2's height at about
                // 0.91 s (the square root of 1/1.2) and holds there until the loop ends at 1 s.
                tim2 = Mathf.Pow(tim, 2) * 1.2f;
                Vector3 pos = cointr.transform.position;
                pos.y = Mathf.Lerp(ToVec.y, ToPos.y, tim2);
                cointr.transform.position = pos;
                // The exit test comes after the position update, so the last frame still applies
                // the clamped end height before the loop stops.
                if (tim >= 1.0f) { break; }
                yield return 0;
            }
            yield return new WaitForSeconds(0.2f);
            LinkGuiManager.RoomObj[3].transform.Find("Pos").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[3].transform.Find("ZZCoin").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[3].transform.Find("Pos2").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[3].transform.Find("ZZCoin2").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[3].transform.Find("-25").gameObject.SetActive(true);
            // Stores 2 rather than 1 in slot 24; RoomChange only acts on 1, so replays skip that
            // slot's block from now on.
            NazoFlag[24] = 2;
            PlayerPrefsSetInt(24, 2);
            LinkGuiManager.isMove = true;
        }

        

        /// <summary>
        /// Starts the sequence as a coroutine; Unity only starts coroutines on a component whose
        /// GameObject is active.
        /// </summary>
        private void MahouBinBlack()
        {
            StartCoroutine(CoMahouBinBlack());
        }
        /// <summary>
        /// Timeline: at 0 s it locks movement and shows D; at 0.5 s it shows F; at 1.0 s it swaps D
        /// and C for G and E and moves the UI from -88 to -89; at 2.0 s it hides F, saves 2 in slot
        /// 88 and unlocks. The slot is written only at the end, so if the coroutine is stopped
        /// early the flag stays unchanged.
        /// </summary>
        private IEnumerator CoMahouBinBlack()
        {
            LinkGuiManager.isMove = false;
            LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[13].transform.Find("D").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[13].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[13].transform.Find("G").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[13].transform.Find("E").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[13].transform.Find("-88").gameObject.SetActive(false);
            LinkGuiManager.RoomUIObj[13].transform.Find("-89").gameObject.SetActive(true);
            yield return new WaitForSeconds(1.0f);
            LinkGuiManager.RoomObj[13].transform.Find("F").gameObject.SetActive(false);

            NazoFlag[88] = 2;
            PlayerPrefsSetInt(88, 2);
            
            LinkGuiManager.isMove = true;
        }

        /// <summary>
        /// Starts the sequence only when RoomObj[56] C and D are both active; otherwise it does
        /// nothing.
        /// </summary>
        private void CheckBerroomTakaraOku()
        {
            if(LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.activeSelf &&LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.activeSelf)
            {
                StartCoroutine(CoCheckBerroomTakaraOku());
            }
        }
        private IEnumerator CoCheckBerroomTakaraOku()
        {
            // Timeline: after 0.5 s it swaps C and D for E and F, after another 0.5 s it swaps
            // those for G and shows UI entry 61, then records the result and unlocks movement.
            LinkGuiManager.isMove = false;
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[56].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[56].transform.Find("D").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[56].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[56].transform.Find("F").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[56].transform.Find("G").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[56].transform.Find("61").gameObject.SetActive(true);

            // The two step slots are cleared and the result slot set in memory first, then saved;
            // PlayerPrefsSetInt assigns the array again, so memory and both keys end with 0, 0, 1.
            NazoFlag[77] = 0;
            NazoFlag[78] = 0;
            NazoFlag[79] = 1;
            PlayerPrefsSetInt(77, 0);
            PlayerPrefsSetInt(78, 0);
            PlayerPrefsSetInt(79, 1);

            

            LinkGuiManager.isMove = true;
        }


        /// <summary>
        /// Starts the sequence as a coroutine, under the same active-GameObject requirement as
        /// MahouBinBlack.
        /// </summary>
        private void MahouBinAttackGet()
        {
            StartCoroutine(CoMahouBinAttackGet());
        }
        private IEnumerator CoMahouBinAttackGet()
        {
            // Timeline: E appears at once, D after 0.5 s; at 1.0 s E is hidden and B, C plus
            // paired children in rooms 26, 24 and 21 appear while the UI moves from -74 to -75; at
            // 2.0 s D is hidden, slot 74 is saved as 2 and movement is unlocked.
            LinkGuiManager.isMove = false;
            LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[55].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[55].transform.Find("B").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[55].transform.Find("C").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[26].transform.Find("G").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[26].transform.Find("H").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[24].transform.Find("B").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[24].transform.Find("C").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[21].transform.Find("B").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[21].transform.Find("C").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[55].transform.Find("-74").gameObject.SetActive(false);
            LinkGuiManager.RoomUIObj[55].transform.Find("-75").gameObject.SetActive(true);

            yield return new WaitForSeconds(1.0f);
            LinkGuiManager.RoomObj[55].transform.Find("D").gameObject.SetActive(false);

            NazoFlag[74] = 2;
            PlayerPrefsSetInt(74, 2);

            LinkGuiManager.isMove = true;
        }

        /// <summary>
        /// Starts the sequence only when RoomObj[26] B and C are both active; otherwise it does
        /// nothing.
        /// </summary>
        private void CheckBerroomTakara()
        {
            if (LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.activeSelf && LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.activeSelf)
            {
                StartCoroutine(CoCheckBerroomTakara());
            }
        }
        private IEnumerator CoCheckBerroomTakara()
        {
            // Same two-step swap pattern as CoCheckBerroomTakaraOku, on RoomObj[26]: B and C, then
            // D and E, then F with UI entry 59, clearing slots 70 and 71 and setting 72.
            LinkGuiManager.isMove = false;
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[26].transform.Find("B").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[26].transform.Find("D").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[26].transform.Find("F").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[26].transform.Find("59").gameObject.SetActive(true);

            NazoFlag[70] = 0;
            NazoFlag[71] = 0;
            NazoFlag[72] = 1;
            PlayerPrefsSetInt(70, 0);
            PlayerPrefsSetInt(71, 0);
            PlayerPrefsSetInt(72, 1);

            LinkGuiManager.isMove = true;
        }

        private void ChechHouseki()
        {
            // Acts when RoomObj[50] children C, D, E and F are all active: it shows B there, swaps
            // RoomObj[31] A for C, shows RoomObj[29] E and saves slot 57 as 1. It is not guarded,
            // so each call with the pieces in place repeats these writes.
            if (LinkGuiManager.RoomObj[50].transform.Find("C").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("D").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("E").gameObject.activeSelf && LinkGuiManager.RoomObj[50].transform.Find("F").gameObject.activeSelf)
            {
                LinkGuiManager.RoomObj[50].transform.Find("B").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[31].transform.Find("A").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[31].transform.Find("C").gameObject.SetActive(true);
                LinkGuiManager.RoomObj[29].transform.Find("E").gameObject.SetActive(true);
                // The -8 entry in RoomUIObj[31] is shown only while slot 8 is still 0.
                if (NazoFlag[8] == 0)
                {
                    LinkGuiManager.RoomUIObj[31].transform.Find("-8").gameObject.SetActive(true);
                }

                NazoFlag[57] = 1;
                PlayerPrefsSetInt(57, 1);
            }
        }


        private IEnumerator CoCheckFood()
        {
            LinkGuiManager.isMove = false;
            yield return new WaitForSeconds(0.5f);

            //エフェクトを事前にだしてしまう
            SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 3);

            yield return new WaitForSeconds(0.5f);
            // Names such as G (1) and B (2) are matched by Find exactly, including the space and
            // the bracketed number, so they must match the scene's child names character for
            // character.
            LinkGuiManager.RoomObj[35].transform.Find("D").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("G (1)").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("B (2)").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("C (3)").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[52].transform.Find("C").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("H").gameObject.SetActive(false);

            // EffNumFals(5) is called on the sound component after the pieces disappear and before
            // the flags change.
            LinkSoundScript.EffNumFals(5);

            // Clears step slots 45, 47, 49, 51 and 53 and sets slot 54, one of the four slots
            // CheckOugiItem requires; note that slot 45 also has a RoomChange block, which a 0
            // makes RoomChange skip.
            NazoFlag[45] = 0;
            NazoFlag[47] = 0;
            NazoFlag[49] = 0;
            NazoFlag[51] = 0;
            NazoFlag[53] = 0;
            NazoFlag[54] = 1;
            PlayerPrefsSetInt(45, 0);
            PlayerPrefsSetInt(47, 0);
            PlayerPrefsSetInt(49, 0);
            PlayerPrefsSetInt(51, 0);
            PlayerPrefsSetInt(53, 0);
            PlayerPrefsSetInt(54, 1);

            LinkGuiManager.RoomUIObj[35].transform.Find("-46").gameObject.SetActive(false);
            LinkGuiManager.RoomUIObj[35].transform.Find("-48").gameObject.SetActive(false);
            LinkGuiManager.RoomUIObj[35].transform.Find("-50").gameObject.SetActive(false);
            LinkGuiManager.RoomUIObj[35].transform.Find("-52").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(true);

            yield return new WaitForSeconds(1.5f);

            //エフェクトを出す
            SetEff(LinkGuiManager.EffPosObj.transform.Find("35").gameObject, 4);

            yield return new WaitForSeconds(0.2f);
            LinkGuiManager.RoomObj[35].transform.Find("I").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[35].transform.Find("J").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[35].transform.Find("-55").gameObject.SetActive(true);

            LinkGuiManager.isMove = true;
        }

        
        //====================================================

        public void PlayerPrefsSetInt(int f, int a)
        {
            // The single write path for flags: it updates the array and both the primary and Bak
            // key, so f = 52, a = 1 writes 1 under NazoFlag + SaveName + 52 and NazoFlagBak +
            // SaveName + 52. Writing both keys stops Start's backup fallback from bringing back an
            // old non-zero value after a slot is set to 0. f must be 0–99.
            NazoFlag[f] = a;
            PlayerPrefs.SetInt("NazoFlag" + SaveName + f, NazoFlag[f]);
            PlayerPrefs.SetInt("NazoFlagBak" + SaveName + f, NazoFlag[f]);
        }

        //アイテムは分けてます
        public void SetTenBin(GameObject go)
        {
            //アイテムボタンを押した場合
            if(go.name == "L")
            {
                // Handles presses on the two pan buttons named L and R; any other name skips both
                // branches but still reaches the final balance check. Each pan is mirrored in
                // RoomObj 39, 5 and 0, and each item has a left and right child: item 2 uses 39
                // D/G, item 3 uses 39 B/E, item 4 uses 39 C/F. Pressing a side that already shows
                // something empties that side; pressing an empty side moves the first held item
                // onto it and off the other side.
                bool ugoku = false;
                if(LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf || LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.activeSelf || LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.activeSelf)
                {//動いてたらフラグをたてる
                    // ugoku records whether the left pan held anything before the reset below, and
                    // so decides between just emptying the side and placing an item.
                    ugoku = true;
                }

                //右を非表示にする
                LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);

                LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);

                LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);

                //動いていなかった場合
                if (ugoku == false)
                {
                    //どのアイテムを持ってるかを判定
                    if (LinkItemBox.ItemFlag[2] == 1)
                    {
                        // Items are tried in the order 2, 3, 4 by ItemFlag value 1, so holding
                        // items 2 and 3 places item 2; item 3 is placed only while item 2's flag
                        // is not 1.
                        LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);
                    }
                    else if (LinkItemBox.ItemFlag[3] == 1)
                    {
                        LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
                    }
                    else if (LinkItemBox.ItemFlag[4] == 1)
                    {
                        LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);

                        LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(true);
                        LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);

                    }
                }
            }

            //部屋５−２のリコちゃんを押した場合
            if (go.name == "R")
            {
                // Mirror of the L branch for the right-side children E, F and G and their copies
                // in RoomObj 5 (H, I, J) and RoomObj 0 (I, J, K).
                bool ugoku = false;
                if (LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.activeSelf ||LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf ||LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.activeSelf)
                {//動いてたらフラグをたてる
                    ugoku = true;
                }

                //右を非表示にする
                LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(false);

                LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(false);

                LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
                LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(false);


                //動いていなかった場合
                if (ugoku == false)
                {
                    //どのアイテムを持ってるかを判定
                    if (LinkItemBox.ItemFlag[2] == 1)
                    {
                        LinkGuiManager.RoomObj[39].transform.Find("D").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[39].transform.Find("G").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[5].transform.Find("G").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[5].transform.Find("J").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[0].transform.Find("H").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[0].transform.Find("K").gameObject.SetActive(true);
                    }
                    else if (LinkItemBox.ItemFlag[3] == 1)
                    {
                        LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[39].transform.Find("E").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[5].transform.Find("H").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[0].transform.Find("I").gameObject.SetActive(true);
                    }
                    else if(LinkItemBox.ItemFlag[4] == 1)
                    {
                        LinkGuiManager.RoomObj[39].transform.Find("C").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[5].transform.Find("F").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(true);

                        LinkGuiManager.RoomObj[0].transform.Find("G").gameObject.SetActive(false);
                        LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(true);

                    }
                    
                }
            }

            // Fires when item 3 sits on the left (39 B) and item 4 on the right (39 F), whichever
            // button was pressed last. Movement is locked here, before the coroutine starts, and
            // CoSetTenbin unlocks it at the end.
            if(LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.activeSelf && LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.activeSelf)
            {
                LinkGuiManager.isMove = false;
                //エフェクトを事前にだしてしまう
                SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 1);

                StartCoroutine(CoSetTenbin());

                
            }
        }

        private IEnumerator CoSetTenbin()
        {
            


            // Timeline: at 0.5 s it hides both placed items in all three mirrors and deletes item
            // slots 3 and 4 from the item box; at 1.3 s SetEff runs; at 1.5 s the result H, K, L
            // and UI -16 appear; at 2.0 s movement unlocks. No flag is written here.
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.RoomObj[39].transform.Find("B").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[39].transform.Find("F").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[5].transform.Find("E").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[5].transform.Find("I").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("F").gameObject.SetActive(false);
            LinkGuiManager.RoomObj[0].transform.Find("J").gameObject.SetActive(false);
            LinkItemBox.DelItemBox(3);
            LinkItemBox.DelItemBox(4);

            yield return new WaitForSeconds(0.8f);

            //エフェクトを出す
            SetEff(LinkGuiManager.EffPosObj.transform.Find("39").gameObject, 2);

            yield return new WaitForSeconds(0.2f);
            LinkGuiManager.RoomObj[39].transform.Find("H").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[5].transform.Find("K").gameObject.SetActive(true);
            LinkGuiManager.RoomObj[0].transform.Find("L").gameObject.SetActive(true);
            LinkGuiManager.RoomUIObj[39].transform.Find("-16").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            LinkGuiManager.isMove = true;
        }


        public void SetEffect(GameObject go, string name, int Effnum, float scale, float shindo)
        {
            // Only the direct children of go are visited, and every child whose name equals name
            // plays one effect, so duplicate names play it more than once.
            foreach (Transform n in go.transform)
            {
                if (n.name == name)
                {
                    //エフェクトがあるか検索
                    Vector3 pos = n.position;
                    // shindo is the Lerp weight toward CanvasCameraObj, applied per axis: 0 keeps
                    // the child's position, 1 uses the camera object's position, and Mathf.Lerp
                    // clamps values outside 0–1. With child x = 4, camera x = 0 and shindo 0.25, x
                    // becomes 3.
                    pos.x = Mathf.Lerp(pos.x, CanvasCameraObj.transform.position.x, shindo);
                    pos.y = Mathf.Lerp(pos.y, CanvasCameraObj.transform.position.y, shindo);
                    pos.z = Mathf.Lerp(pos.z, CanvasCameraObj.transform.position.z, shindo);
                    // The fixed 3.0f and the caller's scale are passed through to PlayEff together
                    // with the blended position and effect number.
                    LinkSoundScript.PlayEff(pos, Effnum, 3.0f, scale);
                }
            };
        }

        public void SetEff(GameObject go, int set)
        {
            // Visits each direct child of go and parses its name with int.Parse, keeping the last
            // value in num; a child whose name is not an integer string throws FormatException,
            // which inside a coroutine ends that coroutine at this call, and a go with no children
            // leaves num at 0.
            int num = 0;
            foreach (Transform n in go.transform)
            {
                num = int.Parse(n.name);
            };
        }

        public void SetDellAll()
        {
            // PlayerPrefs.DeleteAll removes every key of the application, not only those
            // containing SaveName, and that includes ResetData. The next Start therefore reads 0
            // for it, takes the normal load path and finds every flag and counter at 0, while the
            // array in memory keeps its values until then.
            PlayerPrefs.DeleteAll();
        }
    }
}
