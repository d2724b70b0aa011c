/*
 * Drives the screen shown between plays. On start it reads the saved language, asks an
 * interstitial component found by name to play, and fills three button labels. The back key or the
 * home button returns to the title scene, and two buttons open store pages picked by platform.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewYearName
{
	public class InterScript : MonoBehaviour 
	{
		public Text APSText;
		string[] APSetumei;
		public Text RevText;
		string[] RevSetumei;
		public Text HomeText;
		string[] HomeSetumei;
		public int Language;

		string SaveName = "NewYearSaveName";

		public AudioClip[] AudioClipSound;

		// Use this for initialization
		void Start () 
		{
			// Language indexes two-entry arrays, so the saved value must be 0 or 1.
			Language = PlayerPrefs.GetInt("Language", 0);
			SetInterstitial();
			APSetumei = new string[2];
			APSetumei[0] = "ほかの\nアプリ\nで遊ぶ";
			APSetumei[1] = "Play\nother\napps";
			APSText.text = APSetumei[Language];
			RevSetumei = new string[2];
			RevSetumei[0] = "レビュー\nよろしく\nお願い\nします";
			RevSetumei[1] = "Please\nreview";
			RevText.text = RevSetumei[Language];
			HomeSetumei = new string[2];
			HomeSetumei[0] = "ホームに\n戻る";
			HomeSetumei[1] = "Back to\nHome";
			HomeText.text = HomeSetumei[Language];
		}
		
		// Update is called once per frame
		void Update () 
		{
			// Unity reports the Android back key as Escape, so it also returns to the title scene.
			if(Input.GetKey(KeyCode.Escape))
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene( "NYTitle");
			}
		}

		public void SetLoadTitle()
		{
			// Portrait is forced before leaving for the title scene.
			Screen.orientation = ScreenOrientation.Portrait;
			PlaySound(0, 1.0f);
			UnityEngine.SceneManagement.SceneManager.LoadScene( "NYTitle");
		}

		public void SetInterstitial()
		{
			// GameObject.Find returns null when no such object is in the scene, and then no ad is
			// played.
			GameObject imguInter = GameObject.Find("AdfurikunMovieInterstitialUtility");
			if(imguInter != null)
			{
				AdfurikunMovieInterstitialUtility imgu = imguInter.GetComponent<AdfurikunMovieInterstitialUtility>();
				imgu.playMovieInterstitial();
			}
		}

		public void PlaySound( int a, float vol)
		{
			// Needs an AudioSource on this object, and a picks the clip from AudioClipSound.
			GetComponent<AudioSource>().PlayOneShot( AudioClipSound[a], vol);
		}

		public void PushApButton()
		{
			string uri = "https://play.google.com/store/apps/developer?id=EXAMPLE+STUDIO";
			// iOS gets the App Store page, and every other platform, editor included, gets the
			// Google Play page; the review button below chooses the same way.
			if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				uri = "https://itunes.apple.com/us/developer/example-studio-inc/id0000000000";
			}
			Application.OpenURL(uri);
		}


		public void PushRevewButton()
		{
			string uri = "https://play.google.com/store/apps/details?id=com.example.chocolate";
			if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				uri = "https://itunes.apple.com/us/app//id0000000000?mt=8&action=write-review";
			}
			Application.OpenURL(uri);
		}
	}
}
