/*
 * Plays NYRoom as a player would. Room buttons named by a plain number lead to that room, and
 * buttons named by a minus sign and a number set the flag of that number here (tapping -1 sets
 * flag 1). Saved flag 0 holds the current room, and each move writes it together with a backup
 * copy. An item's ItemNum goes from 0 to 1 when taken and to 2 when used. Each of the five
 * BoxItemNum slots holds an item number, with 0 meaning empty.
 */
using System.Linq;
using NewYearName;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
	public class RoomTests : Play
	{
		// A new game from the title, through the opening text.
		[Fact]
		public void NewGameStartsInRoomZeroAfterTheOpeningText()
		{
			// FirstTime=1 makes the title offer continue; NazoFlag3=1 is there to show that a new
			// game wipes it, as the last assertion checks.
			Save("NazoFlag3=1", "FirstTime=1");
			Load("NYTitle");
			Run("PushMainGameButton", "PushGameStart 1");
			Assert.True(Shown("NewGameChuuiObj"));
			Run("PushLoadButton");
			// One more frame is stepped so that the scene change asked for by the load button has
			// happened before the scene is checked.
			Player.Step();
			Assert.Equal("NYRoom", Player.Scene);
			// ResetData 1 marks a new game; the debug load in TitleTests leaves -1 instead.
			Assert.Equal(1, Saved("ResetData"));
			Run("wait 0.1");
			Assert.Equal("StartTextE 0", Text("TextUiObj"));
			Assert.False(Gui.UIRootObj.activeSelf);
			Assert.False(Gui.isMove);
			Run("tap");
			Assert.Equal("StartTextE 1", Text("TextUiObj"));
			Run("tap", "wait 0.6");
			Assert.False(Shown("TextUiObj"));
			Assert.True(Gui.UIRootObj.activeSelf && Gui.isMove && Gui.isTapStart);
			Assert.True(Gui.RoomObj[0].activeSelf && Gui.RoomUIObj[0].activeSelf);
			Assert.Equal(0, Saved("NazoFlag3"));
		}

		// Continue brings back flags, items and counts.
		[Fact]
		public void ContinueRestoresTheSavedGame()
		{
			// Only HintCountBak is saved, yet the text reads Hint : 2, so the hint count is
			// restored from its backup copy.
			Save("NazoFlag0=4", "NazoFlag2=1", "ItemNum16=1", "BoxItemNum1=16", "TapCount=7", "HintCountBak=2", "FirstTime=1");
			Load("NYTitle");
			Assert.True(Shown("ContinueButtonObj"));
			Run("PushMainGameButton", "PushGameStart 0", "PushLoadButton");
			Player.Step();
			Run("tap", "tap", "wait 0.6");
			Assert.True(Gui.RoomObj[4].activeSelf);
			Assert.True(Piece(4, "B").activeSelf);
			Assert.False(Button(4, "-2").activeSelf);
			Assert.Equal("Item16", Sprite(Obj("ItemBoxObj1").transform.Find("ItemImage").gameObject));
			Assert.Equal("Tap : 7", Text("TapText"));
			Assert.Equal("Hint : 2", Text("HintText"));
		}

		// Every transition ends with only the new room and its UI shown, and saves it.
		[Theory]
		[InlineData(0, "1", "R")]
		[InlineData(0, "3", "L")]
		[InlineData(0, "4", "Zoom")]
		[InlineData(4, "0", "Out")]
		[InlineData(21, "22", "Untagged")]
		public void RoomButtonsMoveToTheirRoom(int from, string button, string tag)
		{
			Room("NazoFlag0=" + from, "NazoFlag15=1");
			// Each button is named after its target room and carries the tag for its kind of
			// transition, and this assertion pins the tag.
			Assert.Equal(tag, Obj(button).tag);
			Run("tap " + button, "wait 1");
			int to = int.Parse(button);
			// Scanning every room catches a previous room left active as well as a missing new
			// one.
			Assert.Equal(new[] { to }, Enumerable.Range(0, Gui.RoomObj.Length).Where(i => Gui.RoomObj[i].activeSelf));
			Assert.Equal(new[] { to }, Enumerable.Range(0, Gui.RoomObj.Length).Where(i => Gui.RoomUIObj[i].activeSelf));
			Assert.Equal(to, Saved("NazoFlag0"));
			Assert.Equal(to, Saved("NazoFlagBak0"));
			Assert.True(Gui.isMove);
		}

		// A code that gives an item puts it in the first empty slot.
		[Fact]
		public void TakingAnItemFillsTheFirstEmptySlot()
		{
			Room("BoxItemNum0=2", "ItemNum2=1");
			// Slot 0 already holds item 2, so item 16 from code -1 lands in slot 1.
			Run("tap -1", "wait 2");
			Assert.Equal("Item16", Sprite(Obj("ItemBoxObj1").transform.Find("ItemImage").gameObject));
			Assert.Equal(16, Saved("BoxItemNum1"));
			Assert.Equal(1, Saved("ItemNum16"));
			Assert.Equal(1, Flag(1));
			Assert.False(Button(0, "-1").activeSelf);
			Assert.True(Piece(0, "B").activeSelf);
		}

		// An item taken while another one's animation runs needs a slot that is still free.
		[Fact]
		public void AnItemTakenDuringAnotherOnesAnimationNeedsAFreeSlot()
		{
			Room("NazoFlag0=22", "BoxItemNum0=1", "BoxItemNum1=2", "BoxItemNum2=3", "BoxItemNum3=4");
			// The second tap comes while the first item's animation still runs. Item 13 takes slot
			// 4, the last free one, so the second code finds no slot: the full notice shows, and
			// its button and item 15 stay untouched.
			Run("tap -48", "tap -50", "wait 3");
			Assert.Equal(13, Saved("BoxItemNum4"));
			Assert.Equal("Item13", Sprite(Obj("ItemBoxObj4").transform.Find("ItemImage").gameObject));
			Assert.True(Shown("ItemBoxFulObj"));
			Assert.Equal(0, Saved("ItemNum15"));
			Assert.True(Button(22, "-50").activeSelf);
		}

		// A tap reaches no button that the room hides.
		[Fact]
		public void ATakenItemCantBeTakenAgain()
		{
			Room("NazoFlag1=1", "ItemNum16=1", "BoxItemNum0=16");
			Run("tap -1", "wait 2");
			// Flag 1 is already set, so button -1 stays hidden, the tap reaches nothing and slot 1
			// stays Empty.
			Assert.Equal("Empty", Sprite(Obj("ItemBoxObj1").transform.Find("ItemImage").gameObject));
			Assert.Equal(0, Saved("BoxItemNum1"));
		}

		[Fact]
		public void AFullBoxTakesNothing()
		{
			Room("BoxItemNum0=1", "BoxItemNum1=2", "BoxItemNum2=3", "BoxItemNum3=4", "BoxItemNum4=5");
			Run("tap -1", "wait 2");
			Assert.True(Shown("ItemBoxFulObj"));
			Assert.Equal(0, Flag(1));
			Assert.Equal(0, Saved("ItemNum16"));
			// While the full notice shows, a tap on room button 1 does nothing; the move happens
			// only after PushItemBoxFullButton closes the notice.
			Run("tap 1");
			Assert.True(Gui.RoomObj[0].activeSelf);
			Run("PushItemBoxFullButton", "tap 1", "wait 1");
			Assert.False(Shown("ItemBoxFulObj"));
			Assert.True(Gui.RoomObj[1].activeSelf);
		}

		// A code that needs an item runs only with it selected, and uses it up.
		[Fact]
		public void UsingAnItemNeedsItSelected()
		{
			Room("NazoFlag0=4", "ItemNum1=1", "BoxItemNum0=1");
			GameObject use = Obj("ItemBoxObj0").transform.Find("UseImage").gameObject;
			Run("tap -2", "wait 1");
			Assert.Equal(0, Flag(2));
			// The tap on -2 above did nothing because no item was selected. The first press
			// selects slot 0 and turns UseImage on, the second deselects it, and the third selects
			// it again.
			Run("PushItemBoxButton 0");
			Assert.True(use.activeSelf);
			Run("PushItemBoxButton 0");
			Assert.False(use.activeSelf);
			Run("PushItemBoxButton 0", "tap -2", "wait 1");
			Assert.Equal(1, Flag(2));
			Assert.Equal(2, Saved("ItemNum1"));
			Assert.Equal(0, Saved("BoxItemNum0"));
			Assert.False(use.activeSelf);
			Assert.Equal("Empty", Sprite(Obj("ItemBoxObj0").transform.Find("ItemImage").gameObject));
			Assert.True(Piece(4, "B").activeSelf);
		}

		// The room shows what the saved flags say, for every flag at once too.
		[Fact]
		public void FlagsShowAndHideTheRoomsObjects()
		{
			// Several of these flags touch the same rooms, so the assertions check how they
			// combine: pieces B and C of room 26 hide while E shows.
			Room("NazoFlag41=1", "NazoFlag42=1", "NazoFlag21=1", "NazoFlag22=1", "NazoFlag23=1", "NazoFlag24=1", "NazoFlag35=1");
			Assert.True(Piece(26, "E").activeSelf && Piece(0, "H").activeSelf);
			Assert.False(Piece(26, "B").activeSelf || Piece(26, "C").activeSelf);
			Assert.True(Piece(25, "G").activeSelf && Button(25, "-38").activeSelf);
			Assert.False(Piece(25, "B").activeSelf);
		}

		[Fact]
		public void EverySavedFlagLoads()
		{
			// Flags 1 to 45 are all set at once; they must load without any script error, which
			// Play checks when it is disposed.
			Room(Enumerable.Range(1, 45).Select(f => "NazoFlag" + f + "=1").ToArray());
			Assert.True(Piece(26, "H").activeSelf && Piece(27, "B").activeSelf);
			Assert.False(Button(26, "-44").activeSelf);
		}

		[Theory]
		[InlineData(1, 1)]
		[InlineData(0, 0)]
		public void BottlesGiveCode32OnlyAllTogether(int fourth, int code32)
		{
			// Flags 27 to 29 are set and 30 varies. Tapping -31 always sets flag 31, but flag 32
			// and piece C of room 6 follow only when flag 30 is set too.
			Room("NazoFlag0=6", "NazoFlag27=1", "NazoFlag28=1", "NazoFlag29=1", "NazoFlag30=" + fourth);
			Run("tap -31", "wait 1");
			Assert.Equal(1, Flag(31));
			Assert.Equal(code32, Flag(32));
			Assert.Equal(code32, Saved("NazoFlag32"));
			Assert.Equal(code32 == 1, Piece(6, "C").activeSelf);
			Assert.True(Gui.isMove);
		}
	}
}
