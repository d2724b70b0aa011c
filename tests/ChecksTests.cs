/*
 * Drives the room's check routines by name through the shared Play harness. Each test seeds saved
 * values with Room, which also loads NYRoom past the opening text, then switches pieces of a room
 * on with Show, runs the check commands and reads back the results. A result is read in two ways:
 * Flag reads the ChangeRoom script's NazoFlag array and Saved reads PlayerPrefs. Asserting both
 * shows that a check sets its result and also stores it.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	// The room checks that the scene's buttons call.
	public class ChecksTests : Play
	{
		/// <summary>
		/// Switches on the named pieces of one room, standing in for the player placing them, so
		/// that a later check command finds them active.
		/// </summary>
		static void Show(int room, params string[] pieces)
		{
			foreach (string p in pieces)
			{
				Piece(room, p).SetActive(true);
			}
		}

		[Fact]
		public void PieceChecksFinishWhenAllPiecesAreThere()
		{
			Room("NazoFlag44=1");
			Run("CheckCookie", "CheckPenPen", "CheckFood", "CheckDoll", "CheckColorItem");
			// The first run comes before any piece is shown and must leave all five flags at zero;
			// the sum fails if any one of them is set.
			Assert.Equal(0, Flag(55) + Flag(42) + Flag(73) + Flag(58) + Flag(61));
			// Each check gets its own room and four pieces, and the second run of the same five
			// checks must then finish all five.
			Show(22, "X0", "XX1", "XXX2", "XXXX3");
			Show(21, "Z0", "ZZ1", "ZZZ2", "ZZZZ3");
			Show(16, "Z3", "ZZ2", "ZZZ0", "ZZZZ1");
			Show(23, "Z0", "ZZ1", "ZZZ2", "ZZZZ3");
			Show(2, "J", "K", "L", "M");
			Run("CheckCookie", "CheckPenPen", "CheckFood", "CheckDoll", "CheckColorItem");
			Assert.Equal(1, Saved("NazoFlag55"));
			// A finished check can hide one button while it shows others: room 22 swaps button -48
			// for -64, and a piece appears in room 3.
			Assert.True(Button(22, "-64").activeSelf && !Button(22, "-48").activeSelf && Piece(3, "F").activeSelf);
			Assert.Equal(1, Saved("NazoFlag42"));
			Assert.True(Button(21, "-57").activeSelf && Piece(3, "E").activeSelf);
			Assert.Equal(1, Saved("NazoFlag73"));
			Assert.True(Button(16, "-74").activeSelf && Piece(3, "D").activeSelf);
			Assert.Equal(1, Saved("NazoFlag58"));
			Assert.True(Button(23, "-59").activeSelf && Piece(2, "J").activeSelf);
			Assert.Equal(1, Saved("NazoFlag61"));
			Assert.True(Piece(2, "O").activeSelf);
		}

		[Fact]
		public void TheDrawerOpensOnlyWhileAllItsPiecesShow()
		{
			Room();
			Show(15, "C", "D", "E", "F", "G");
			Run("CheckHikidashi");
			Assert.True(Button(15, "-53").activeSelf);
			Assert.Equal(1, Saved("NazoFlag52"));
			// Hiding one of the five pieces and checking again must undo both the button and the
			// saved flag, so the result is worked out anew on each run.
			Piece(15, "E").SetActive(false);
			Run("CheckHikidashi");
			Assert.False(Button(15, "-53").activeSelf);
			Assert.Equal(0, Saved("NazoFlag52"));
		}

		[Fact]
		public void FlagChecksShowTheFinishedPieces()
		{
			Room("NazoFlag10=1", "NazoFlag11=1", "NazoFlag12=1", "NazoFlag13=1", "NazoFlag36=1", "NazoFlag37=1",
				"NazoFlag38=1", "NazoFlag39=1", "NazoFlag54=1", "NazoFlag55=1", "NazoFlag56=1", "NazoFlag57=1", "NazoFlag34=1", "NazoFlag35=1");
			Run("CheckPresent", "CheckJyubakoItem", "CheckOugiItem", "CheckHoshiYuki", "InuChange 1");
			Assert.True(Piece(0, "F").activeSelf && Piece(22, "F").activeSelf && Button(22, "-14").activeSelf);
			Assert.True(Piece(17, "F").activeSelf && Button(17, "-40").activeSelf);
			Assert.True(Piece(29, "F").activeSelf && Button(29, "-58").activeSelf);
			Assert.True(Piece(32, "D").activeSelf && Button(32, "-36").activeSelf);
			Assert.True(Piece(3, "C").activeSelf && Piece(4, "B").activeSelf && Button(4, "20").activeSelf);
		}

		/// <summary>
		/// The cases fit piece a*9+b*3+c. For 1,2,0 that gives 9+6+0=15, and 0,0,0 gives 0. For
		/// 3,0,0 it gives 27, past the last piece, and null expects no piece shown.
		/// </summary>
		[Theory]
		[InlineData(1, 2, 0, "15")]
		[InlineData(0, 0, 0, "0")]
		[InlineData(3, 0, 0, null)]
		public void TheUmbrellasShowOneCombination(int a, int b, int c, string shown)
		{
			Room("NazoFlag34=" + a, "NazoFlag35=" + b, "NazoFlag36=" + c);
			Run("CheckKasa");
			for (int i = 0; i < 27; i++)
			{
				// All 27 pieces are checked, so a stray second piece fails just as a missing one
				// does; when shown is null no name matches and every piece must be off.
				Assert.Equal(i.ToString() == shown, Piece(0, i.ToString()).activeSelf);
			}
		}

		[Fact]
		public void TheBalanceTakesItemThreeLeftAndItemFourRight()
		{
			// Flag 0 holds the current room, here 39; items 3 and 4 sit in box slots 0 and 1.
			Room("NazoFlag0=39", "ItemNum3=1", "BoxItemNum0=3", "ItemNum4=1", "BoxItemNum1=4");
			Run("PushItemBoxButton 0", "SetTenBin L");
			Assert.True(Piece(39, "B").activeSelf);
			// The wait covers the balance's animation. Afterwards both items are spent, each
			// ItemNum going from 1 to 2, and both slots are empty.
			Run("PushItemBoxButton 1", "SetTenBin R", "wait 2.5");
			Assert.True(Piece(39, "H").activeSelf && Button(39, "-16").activeSelf);
			Assert.Equal(2, Saved("ItemNum3"));
			Assert.Equal(2, Saved("ItemNum4"));
			Assert.Equal(0, Saved("BoxItemNum0") + Saved("BoxItemNum1"));
			Assert.True(Script<NewYearName.GuiManager>().isMove);
		}
	}
}
