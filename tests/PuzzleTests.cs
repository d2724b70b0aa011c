/*
 * Plays the panel puzzles through button commands. Opening a panel hides the main UI and stops
 * movement, and each wheel button steps one digit. The OK button checks the answer; on success it
 * sets and saves the puzzle's flag, closes the panel and brings the UI back. A wrong answer leaves
 * the panel up, and a panel whose flag is already set does not open.
 */
using NewYearName;
using Xunit;

namespace Tests
{
	public class PuzzleTests : Play
	{
		[Fact]
		public void TheRightAnswerSolvesADialPuzzle()
		{
			Room("NazoFlag0=4");
			Run("PushPanelOpenButton 0");
			Assert.True(Shown("PanelObj0"));
			Assert.False(Gui.UIRootObj.activeSelf || Gui.isMove);
			// Wheel i is pressed answer[i] times starting from 0, so the third wheel, pressed 6
			// times, must show the sprite Wheel6.
			int[] answer = { 3, 2, 6, 3 };
			for (int i = 0; i < answer.Length; i++)
			{
				for (int n = 0; n < answer[i]; n++)
				{
					Run("PushCSPreButton " + i);
				}
			}
			Assert.Equal("Wheel6", Sprite(Obj("CSPreImage2")));
			Run("PushCSPreOKButton");
			Assert.Equal(1, Flag(4));
			Assert.Equal(1, Saved("NazoFlag4"));
			Assert.False(Shown("PanelObj0"));
			Assert.True(Gui.UIRootObj.activeSelf && Gui.isMove);
			Assert.True(Button(4, "-5").activeSelf);
		}

		[Fact]
		public void AWrongAnswerLeavesThePanelOpenAndClosingBringsTheUIBack()
		{
			Room();
			Run("PushPanelOpenButton 8", "PushCSTokeiButton 0", "PushCSTokeiOKButton");
			Assert.True(Shown("PanelObj8"));
			Assert.Equal(0, Flag(25));
			Run("PushCloseButton 8");
			Assert.False(Shown("PanelObj8"));
			Assert.True(Gui.UIRootObj.activeSelf && Gui.isMove);
			Run("PushPanelOpenButton 8");
			// Reopening after the wrong answer finds wheel 0 back at Wheel0, although
			// PushCSTokeiButton 0 had moved it.
			Assert.Equal("Wheel0", Sprite(Obj("CSTokeiImage0")));
		}

		[Fact]
		public void ASolvedPanelDoesNotReopen()
		{
			Room("NazoFlag31=1");
			Run("PushPanelOpenButton 11");
			Assert.False(Shown("PanelObj11"));
			Assert.True(Gui.isMove);
		}

		[Fact]
		public void TheHousePuzzleTakesFourTapsInOrderAndAFifthStartsOver()
		{
			Room();
			Run("PushPanelOpenButton 5", "PushCSHouseButton 1", "PushCSHouseButton 3", "PushCSHouseButton 6", "PushCSHouseButton 8");
			Assert.True(Shown("CSHouseButtonObj3"));
			// A fifth tap starts over: the count drops to 0 and the first button hides, so the OK
			// that follows fails.
			Run("PushCSHouseButton 2");
			Assert.False(Shown("CSHouseButtonObj0"));
			Assert.Equal(0, Script<PuzzleScript>().CSHouseNum);
			Run("PushCSHouseOKButton");
			Assert.Equal(0, Flag(13));
			Run("PushCSHouseButton 1", "PushCSHouseButton 3", "PushCSHouseButton 6", "PushCSHouseButton 8", "PushCSHouseOKButton");
			Assert.Equal(1, Flag(13));
			Assert.False(Shown("PanelObj5"));
		}
	}
}
