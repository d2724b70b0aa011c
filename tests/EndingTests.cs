using NewYearName;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EndingTests : Play
	{
		// Taps and play time count only once the opening text has ended.
		[Fact]
		public void TapsAndTimeAreCountedAfterTheOpening()
		{
			Load("NYRoom");
			Run("tap", "wait 2");
			Assert.Equal(0, Saved("TapCount"));
			Assert.Equal(0f, PlayerPrefs.GetFloat(Key("TimeCount"), 0));
			Run("tap", "wait 0.6", "tap 4", "tap", "wait 2");
			Assert.Equal("Tap : 2", Text("TapText"));
			Assert.Equal(2, Saved("TapCount"));
			Assert.Equal(2, Saved("TapCountBak"));
			float time = PlayerPrefs.GetFloat(Key("TimeCountBak"), 0);
			Assert.InRange(time, 2f, 2.2f);
			Assert.Equal(time, PlayerPrefs.GetFloat(Key("TimeCount"), 0));
		}

		// Escape shows the quit overlay; a second one within it goes to NYInter.
		[Fact]
		public void BackKeyLeavesOnlyOnASecondPressWithinTheOverlay()
		{
			Room();
			Run("key escape");
			Assert.True(Shown("OuitImageObj"));
			Run("wait 3.1");
			Assert.False(Shown("OuitImageObj"));
			Assert.Equal("NYRoom", Player.Scene);
			Run("key escape", "wait 1", "key escape");
			Assert.Equal("NYInter", Player.Scene);
		}

		[Fact]
		public void ModoruButtonLeavesOnItsSecondPress()
		{
			Room();
			Run("PushModoruButton");
			Assert.True(Shown("OuitImageObj"));
			Assert.Equal("Tap : 0", Text("TapText"));
			Run("PushModoruButton");
			Assert.Equal("NYInter", Player.Scene);
		}

		// The door opens with item 16, the ending text runs and the end panel shows the
		// counts; the review button opens the store and the back button leaves through NYInter.
		[Fact]
		public void TheDoorOpensTheEnding()
		{
			PlayerPrefs.SetFloat(Key("TimeCount"), 3725f);
			Room("NazoFlag0=27", "ItemNum16=1", "BoxItemNum0=16", "TapCount=12", "HintCount=3");
			Run("tap -45");
			Assert.False(Gui.isEnding);
			Run("PushItemBoxButton 0", "tap -45", "wait 4");
			Assert.True(Gui.isEnding);
			Assert.Equal(1, Flag(45));
			Assert.Equal(2, Saved("ItemNum16"));
			Assert.Equal("EndTextJ 0", Text("TextUiObj"));
			Run("tap", "tap", "wait 0.6");
			Assert.False(Shown("TextUiObj"));
			Assert.True(Shown("EndPanelObj"));
			Assert.Equal("LanguageJ 1 " + Saved("TapCount"), Text("LanguageText1"));
			Assert.Equal("LanguageJ 2 3", Text("LanguageText2"));
			Assert.Equal("LanguageJ 3 01:02:05", Text("LanguageText3"));
			Run("PushRevewButton");
			Assert.Contains("com.normenia.chocolate", Assert.Single(Player.OpenedUrls));
			Run("PushBackMenu");
			Assert.Equal("NYInter", Player.Scene);
		}

		// A failed video during the ending goes back instead of showing the notice.
		[Fact]
		public void AFailedVideoDuringTheEndingLeaves()
		{
			Room("NazoFlag0=27", "ItemNum16=1", "BoxItemNum0=16");
			Run("PushItemBoxButton 0", "tap -45", "SetAdfuri");
			Assert.Equal("NYInter", Player.Scene);
		}
	}
}
