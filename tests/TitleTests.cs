/*
 * Covers the NYTitle and NYInter scenes. The title shows saved settings by scaling the chosen
 * button to 1.2; these settings sit under plain keys, and progress under save keys. Its menus
 * write new choices back to PlayerPrefs. Further tests cover the debug save slot, which copies
 * progress under Debug-prefixed keys and brings it back through a load, as well as delete-all, the
 * two-press quit, the how-to pages and the store links.
 */
using NewYearName;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TitleTests : Play
	{
		// The saved choices come back on their buttons and texts.
		[Fact]
		public void TitleShowsTheSavedChoices()
		{
			PlayerPrefs.SetInt("Language", 0);
			PlayerPrefs.SetInt("PlayBGM", 1);
			PlayerPrefs.SetInt("Kaizou", 2);
			Save("FirstTimeBak=1", "SavePlayData=1");
			Load("NYTitle");
			// A chosen option's button is scaled to 1.2 while the others stay at 1; language 0
			// picks LanguageButton0.
			Assert.Equal(1.2f, Obj("LanguageButton0").transform.localScale.x);
			Assert.Equal(1f, Obj("LanguageButton1").transform.localScale.x);
			Assert.Equal("NewGameText 0", Text("NewGameObjText"));
			Assert.Equal("TitleSprite0", Script<TitleScript>().TitleObjImage.sprite.name);
			Assert.Equal(1.2f, Obj("PlayBGMButton1").transform.localScale.x);
			Assert.Equal(Script<TitleScript>().ButtonOn, Obj("PlayBGMButton1").GetComponent<UnityEngine.UI.Image>().color);
			// FirstTimeBak and SavePlayData bring back the continue and load buttons next to new
			// game.
			Assert.True(Shown("ContinueButtonObj") && Shown("NewGameButtonObj") && Shown("LoadButtonObj"));
			Assert.Equal(1.2f, Obj("KaizouButton2").transform.localScale.x);
			// The height text is checked only after a short wait; Kaizou 2 shows 960.
			Run("wait 0.1");
			Assert.Equal("Height : 960", Text("HeightText"));
		}

		[Theory]
		[InlineData(SystemLanguage.Japanese, 0)]
		[InlineData(SystemLanguage.English, 1)]
		public void FirstRunTakesTheSystemLanguage(SystemLanguage system, int language)
		{
			// With no Language saved, the title takes the system language, writing 0 for Japanese
			// and 1 for English; a first run offers only new game.
			Player.SystemLanguage = system;
			Load("NYTitle");
			Assert.Equal(language, PlayerPrefs.GetInt("Language", -1));
			Assert.Equal("NewGameText " + language, Text("NewGameObjText"));
			Assert.False(Shown("ContinueButtonObj") || Shown("LoadButtonObj"));
			Assert.True(Shown("NewGameButtonObj"));
		}

		[Fact]
		public void SettingsSaveLanguageMusicResolutionAndColor()
		{
			Load("NYTitle");
			Run("PushSetteiButton");
			Assert.True(Shown("SetteiMenuObj"));
			Assert.False(Shown("StartMenuObj") || Shown("PlayDataSaveObj"));
			Run("PushLanguageButton 0");
			Assert.Equal(0, PlayerPrefs.GetInt("Language", -1));
			Assert.Equal("StartText 0", Text("StartObjText"));
			Assert.Equal("つづきからのデータは消えます\n必要であれば、設定画面から\nセーブしましょう。", Text("NewGameChuuiObjText"));
			Assert.Equal("TitleSprite0", Script<TitleScript>().TitleObjImage.sprite.name);
			Run("PushBGMButton 1", "PushColorButton 2");
			Assert.Equal(1, PlayerPrefs.GetInt("PlayBGM", 0));
			Assert.Equal(2, PlayerPrefs.GetInt("Color", 0));
			// Kaizou 1 sets 720 by 1280 and 3 sets 360 by 640; the wait lets the height text
			// follow the change.
			Run("PushKaizouButton 1", "wait 0.1");
			Assert.Equal(new[] { 720, 1280 }, new[] { Screen.width, Screen.height });
			Assert.Equal("Height : 1280", Text("HeightText"));
			Assert.Equal(1, PlayerPrefs.GetInt("Kaizou", 0));
			Run("PushKaizouButton 3");
			Assert.Equal(new[] { 360, 640 }, new[] { Screen.width, Screen.height });
			Run("PushSetteiModoruButton");
			Assert.True(Shown("StartMenuObj"));
			Assert.False(Shown("SetteiMenuObj"));
		}

		// The save slot keeps a copy of the progress that a later load brings back.
		[Fact]
		public void SaveSlotCopiesProgressAndLoadsItInTheRoom()
		{
			Save("FirstTime=1", "NazoFlag2=1", "ItemNum16=1", "BoxItemNum0=16", "TapCount=9", "HintCount=4");
			Load("NYTitle");
			// The first save press only opens the confirm panel. Cancel closes it, and the copy is
			// written only after a second press confirmed with PushDebugSave.
			Run("PushSetteiButton", "PushSaveButton");
			Assert.True(Shown("SaveOKPanelObj"));
			Run("PushSaveCancelButton");
			Assert.False(Shown("SaveOKPanelObj"));
			Run("PushSaveButton", "PushDebugSave");
			Assert.Equal(1, Saved("DebugNazoFlag2"));
			Assert.Equal(16, Saved("DebugBoxItemNum0"));
			Assert.Equal(9, Saved("DebugTapCountBak"));
			Assert.True(Shown("SetteiMenuObj"));
			Run("PushSetteiModoruButton");
			Assert.True(Shown("LoadButtonObj"));
			// The live flag and its backup are zeroed, so flag 2 coming back later proves it came
			// from the slot.
			Save("NazoFlag2=0", "NazoFlagBak2=0");
			Run("PushMainGameButton", "PushDebugLoad");
			// A debug load marks ResetData -1 and asks for confirmation before PushLoadButton
			// starts the room.
			Assert.Equal(-1, Saved("ResetData"));
			Assert.True(Shown("LoadGameChuuiObj"));
			Run("PushLoadButton");
			Player.Step();
			Run("tap", "tap", "wait 0.6");
			Assert.Equal(1, Flag(2));
			Assert.Equal(1, Saved("NazoFlag2"));
			Assert.Equal("Item16", Sprite(Obj("ItemBoxObj0").transform.Find("ItemImage").gameObject));
			Assert.Equal("Tap : 9", Text("TapText"));
			Assert.Equal("Hint : 4", Text("HintText"));
		}

		[Fact]
		public void DeleteAllWipesTheSaveAndQuits()
		{
			Save("FirstTime=1");
			Load("NYTitle");
			Run("PushSetteiButton", "SetDellAll");
			Assert.True(Shown("DelOKPanelObj"));
			Run("PushDelCancelButton");
			Assert.False(Shown("DelOKPanelObj"));
			Assert.True(Shown("SetteiMenuObj"));
			// Deleting wipes save keys and plain keys alike: FirstTime and Language both read as
			// unset, and a quit is requested.
			Run("SetDellAll", "PushDelOkButton");
			Assert.True(Player.QuitRequested);
			Assert.Equal(0, Saved("FirstTime"));
			Assert.Equal(-1, PlayerPrefs.GetInt("Language", -1));
		}

		// Escape backs out one level at a time; at the top it quits only on a second press
		// within the overlay's three seconds.
		[Fact]
		public void BackKeyBacksOutOneLevelAtATime()
		{
			Load("NYTitle");
			// Each Escape closes one level: first the start buttons, then the button set, then
			// settings or the extra-game panel; the quit overlay appears only at the top.
			Run("PushMainGameButton", "PushGameStart 0", "key escape");
			Assert.False(Shown("StartButtonObj"));
			Assert.True(Shown("ButtonSet"));
			Run("key escape");
			Assert.False(Shown("ButtonSet"));
			Assert.True(Shown("MainGameButton") && Shown("OmakeGameButton"));
			Run("PushSetteiButton", "key escape");
			Assert.True(Shown("StartMenuObj"));
			Assert.False(Shown("SetteiMenuObj"));
			Run("PushOmakeSetumeiButton", "key escape");
			Assert.False(Shown("OmakeSetumeiObj"));
			Assert.False(Shown("OuitImageObj"));
			Run("key escape");
			Assert.True(Shown("OuitImageObj"));
			// After 3.1 seconds the overlay has closed and nothing has quit; two presses 2.5
			// seconds apart fall within one overlay and quit.
			Run("wait 3.1");
			Assert.False(Shown("OuitImageObj") || Player.QuitRequested);
			Run("key escape", "wait 2.5", "key escape");
			Assert.True(Player.QuitRequested);
		}

		[Fact]
		public void ModoruButtonQuitsOnItsSecondPress()
		{
			Load("NYTitle");
			Run("PushModoruButton");
			Assert.True(Shown("OuitImageObj"));
			Assert.False(Player.QuitRequested);
			Run("PushModoruButton");
			Assert.True(Player.QuitRequested);
		}

		[Fact]
		public void HowToPlayPagesThroughTwoPages()
		{
			Load("NYTitle");
			Run("PushHowToButton");
			Assert.True(Shown("HowToRootObj"));
			Assert.False(Shown("StartMenuObj") || Shown("LeftButtonObj"));
			Assert.Equal("1/2", Text("PageText"));
			Assert.Equal("HowToTextE 1", Text("HowToText1"));
			Run("wait 0.45");
			Assert.True(Shown("YubiImage1"));
			Run("PushRightButton");
			Assert.Equal("2/2", Text("PageText"));
			// Page 2 hides the right arrow and shows the left one, and going back to page 1 shows
			// the right arrow again.
			Assert.False(Shown("RightButtonObj"));
			Assert.True(Shown("BGImageObj1") && Shown("LeftButtonObj"));
			Run("PushLeftButton");
			Assert.Equal("1/2", Text("PageText"));
			Assert.True(Shown("RightButtonObj"));
			Run("PushCloseButton");
			Assert.False(Shown("HowToRootObj"));
			Assert.True(Shown("StartMenuObj"));
		}

		// The extra game's scene is not part of this code, so the title stays.
		[Fact]
		public void ExtraGamePanelOpensAndItsSceneIsMissing()
		{
			Load("NYTitle");
			Run("PushOmakeSetumeiButton");
			Assert.True(Shown("OmakeSetumeiObj"));
			Assert.False(Shown("OmakeContButton"));
			Run("PushOmakeCancelButton");
			Assert.False(Shown("OmakeSetumeiObj"));
			Run("PushOmakStarteButton");
			Assert.Equal("NYTitle", Player.Scene);
		}

		[Theory]
		[InlineData(RuntimePlatform.Android, "play.google.com")]
		[InlineData(RuntimePlatform.IPhonePlayer, "itunes.apple.com")]
		public void OtherAppsOpensTheStore(RuntimePlatform platform, string store)
		{
			// The store address follows the platform: Android opens a Google Play address and
			// iPhone an App Store one.
			Player.Platform = platform;
			Load("NYTitle");
			Run("PushApButton");
			Assert.Contains(store, Assert.Single(Player.OpenedUrls));
		}

		[Fact]
		public void InterstitialLeadsBackToTheTitle()
		{
			PlayerPrefs.SetInt("Language", 1);
			Load("NYInter");
			// Language 1 gives the English button texts.
			Assert.Equal("Play\nother\napps", Text("APSText"));
			Assert.Equal("Please\nreview", Text("RevText"));
			Assert.Equal("Back to\nHome", Text("HomeText"));
			Run("PushApButton", "PushRevewButton");
			// The first link opens a developer page and the second an app's details page.
			Assert.Contains("developer", Player.OpenedUrls[0]);
			Assert.Contains("details", Player.OpenedUrls[1]);
			Run("SetLoadTitle");
			Assert.Equal("NYTitle", Player.Scene);
			Load("NYInter");
			// Escape in NYInter goes to the title, as SetLoadTitle does.
			Run("key escape");
			Assert.Equal("NYTitle", Player.Scene);
		}
	}
}
