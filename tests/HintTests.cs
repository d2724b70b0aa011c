/*
 * Exercises the hint button. The text language comes from the plain Language pref, 0 giving
 * Japanese and 1 English. The panel opens on the first unsolved puzzle and pages through its
 * texts. The hint count is shown and saved along with its backup copy, and a tap after the panel
 * closes counts again.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HintTests : Play
	{
		[Fact]
		public void AHintOpensOnTheFirstUnsolvedPuzzleInTheSavedLanguage()
		{
			// Language is stored under a plain key rather than through Key, so no save suffix is
			// added to it.
			PlayerPrefs.SetInt("Language", 0);
			Room();
			Run("PushHintButton");
			Assert.Equal("Hint : 1", Text("HintText"));
			Assert.Equal(1, Saved("HintCount"));
			Assert.Equal(1, Saved("HintCountBak"));
			Assert.True(Shown("HintPanel"));
			Assert.Equal("踏み台を使って\n高い所を調べよう", Text("HintPanelTextObj"));
			Assert.Equal("1/2", Text("PageText"));
			Run("PushNextButton");
			Assert.Equal("棚の上の\nモチーフをゲット！", Text("HintPanelTextObj"));
			Assert.Equal("2/2", Text("PageText"));
			Assert.False(Shown("NextButton"));
			Assert.True(Shown("PreButton"));
			Run("PushPreButton");
			Assert.Equal("1/2", Text("PageText"));
			Assert.True(Shown("NextButton"));
			Run("CloaseHint");
			Assert.False(Shown("HintPanel"));
			Assert.Equal("Tap : 0", Text("TapText"));
			Run("tap");
			Assert.Equal("Tap : 1", Text("TapText"));
		}

		[Fact]
		public void TheNextUnsolvedPuzzleGetsTheHint()
		{
			PlayerPrefs.SetInt("Language", 1);
			Room("NazoFlag3=1", "NazoFlag6=1");
			Run("PushHintButton");
			// With flags 3 and 6 set, the first two puzzles count as solved and the hint moves on
			// to the next one, which has four pages.
			Assert.Equal("Slove the key for\nthe shelf under\nthe show case.", Text("HintPanelTextObj"));
			Assert.Equal("1/4", Text("PageText"));
		}

		// With every puzzle solved no panel opens, and taps count again.
		[Fact]
		public void WithEveryPuzzleSolvedNoHintOpensAndTapsStillCount()
		{
			// These thirteen flags cover every puzzle; with all of them set the button opens
			// nothing and the tap after it still counts.
			Room("NazoFlag3=1", "NazoFlag6=1", "NazoFlag8=1", "NazoFlag10=1", "NazoFlag12=1", "NazoFlag14=1", "NazoFlag17=1",
				"NazoFlag19=1", "NazoFlag5=1", "NazoFlag26=1", "NazoFlag28=1", "NazoFlag30=1", "NazoFlag32=1");
			Run("PushHintButton", "wait 0.1", "tap");
			Assert.False(Shown("HintPanel"));
			Assert.Equal("Tap : 1", Text("TapText"));
		}

		// On a phone the hint goes through the ad, and the stand-in's failed video
		// shows the notice; closing it lets taps count again.
		[Theory]
		[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork)]
		[InlineData(NetworkReachability.NotReachable)]
		public void OnAPhoneAFailedVideoShowsTheNotice(NetworkReachability network)
		{
			// A reachable network and an unreachable one both end at the notice, and in both the
			// hint count still rises to 1.
			Player.Platform = RuntimePlatform.Android;
			Player.Reachability = network;
			Room();
			Run("PushHintButton");
			Assert.True(Shown("NetChuuiObj"));
			Assert.False(Shown("HintPanel"));
			Assert.Equal(1, Saved("HintCount"));
			Run("PushNetChuiCloseButton");
			Assert.False(Shown("NetChuuiObj"));
			Run("tap");
			Assert.Equal("Tap : 1", Text("TapText"));
		}
	}
}
