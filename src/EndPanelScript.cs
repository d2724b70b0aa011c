/*
 * Shows an end-of-game panel in Japanese or English and fills it with the player's saved results.
 * Start applies the language stored in PlayerPrefs. OpenEndPanel reads tap, hint and time totals
 * and appends them to the localized labels. The review button opens a store page chosen by
 * platform.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace NewYearName
{
	public class EndPanelScript : MonoBehaviour
	{
		public GameObject EndPanelObj;
        /// <summary>
        /// Values other than 0 and 1 make SetLanguage change nothing.
        /// </summary>
        public int Language;		//0:Japanese 1:English
		public Sprite[] TitleSprite;
		public Image TitleImage;
		public Text[] LanguageText;
		/// <summary>
		/// LanguageJ and LanguageE are indexed by LanguageText, so each needs at least as many
		/// entries.
		/// </summary>
		public string[] LanguageJ;
		public string[] LanguageE;


		/// <summary>
		/// Suffix appended to each PlayerPrefs key that OpenEndPanel reads.
		/// </summary>
		string SaveName = "NewYearSaveName";


		void Start()
		{
			Language = PlayerPrefs.GetInt("Language",0);         //0:Japanese 1:English
			SetLanguage();
		}
		void Update()
		{
		}
		public void SetLanguage()
		{
			if (Language == 0)  // Japanese
			{
				for (int i = 0; i < LanguageText.Length; i++)
				{
					LanguageText[i].text = LanguageJ[i];
				}
				TitleImage.sprite = TitleSprite[0];
			}
			else if (Language == 1)  //English
			{
				for (int i = 0; i < LanguageText.Length; i++)
				{
					LanguageText[i].text = LanguageE[i];
				}
				TitleImage.sprite = TitleSprite[1];
			}


		}
		public void OpenEndPanel()
		{
			EndPanelObj.SetActive(true);
			// A stored zero counts as missing, so the Bak key is read instead.
			int TapCount = PlayerPrefs.GetInt("TapCount" + SaveName, 0);
			if (TapCount == 0)
			{
				TapCount = PlayerPrefs.GetInt("TapCountBak" + SaveName, 0);
			}

			int HintCount = PlayerPrefs.GetInt("HintCount" + SaveName, 0);
			if (HintCount == 0)
			{
				HintCount = PlayerPrefs.GetInt("HintCountBak" + SaveName, 0);
			}

			float TimeCount = PlayerPrefs.GetFloat("TimeCount" + SaveName, 0);
			if (TimeCount == 0)
			{
				TimeCount = PlayerPrefs.GetFloat("TimeCountBak" + SaveName, 0);
			}

			// Each open appends to the current label text, so reopening without calling
			// SetLanguage adds the values again; LanguageText needs at least four entries.
			LanguageText[1].text = LanguageText[1].text + " " + TapCount.ToString();
			LanguageText[2].text = LanguageText[2].text + " " + HintCount.ToString();


			// Example: 3725.4 seconds gives hour 1, remainder 125.4, min 2 and sec 5, shown as
			// 01:02:05; hours above 99 print all their digits.
			int hour = (int) (TimeCount / 3600);
			float temp = TimeCount % 3600f;
			int min = (int)(temp / 60);
			int sec = (int)(temp % 60);
			string hourstr = hour.ToString();
			string minstr = min.ToString();
			string secstr = sec.ToString();
			if (hour < 10)
			{
				hourstr = "0" + hourstr;
			}
			if(min < 10)
			{
				minstr = "0" + minstr;
			}
			if (sec < 10)
			{
				secstr = "0" + secstr;
			}


			LanguageText[3].text = LanguageText[3].text + " " + hourstr + ":" + minstr + ":" + secstr;

		}

		public void CloseEndPanel()
		{
			EndPanelObj.SetActive(false);
		}

		public void PushRevewButton()
		{
			string UrlReview = "https://play.google.com/store/apps/details?id=com.normenia.chocolate";
			// Only iPhone players get the second link; every other platform opens the first.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				UrlReview = "https://itunes.apple.com/us/app//id0000000000?mt=8&action=write-review";
			}
			Application.OpenURL(UrlReview);

		}

	}
}
