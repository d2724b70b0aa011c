/*
 * Shows a localized notice when a reward video can't be fetched and returns play to the game after
 * failed or skipped videos. If LinkGuiManager reports isEnding, both paths call its
 * SetReturnTitle. Otherwise the notice opens, or tapping is re-enabled through isTapStart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace NewYearName
{
	public class UnityAds : MonoBehaviour 
	{

		string SaveName = "NewYearSaveName";

		public GuiManager LinkGuiManager;
		public HintScript LinkHintScript;


		public GameObject NetChuuiObj;
		public Text NetChui;
		public string[] NetChuiText;
		public int Language;


		void Start () 
		{
			NetChuiText=new string[2];
			NetChuiText[0]="動画が取得できませんでした。";
			NetChuiText[1]="Failed to fetch video.";
			// The default here is 0, so with no saved choice the notice uses index 0.
			Language=PlayerPrefs.GetInt("Language",0);
			NetChui.text=NetChuiText[Language];

		}


		public void ShowRewardedAd()
		{
		}



		public void SetNetChuui()
		{
			if(LinkGuiManager.isEnding==true)
			{
				LinkGuiManager.SetReturnTitle();
			}
			else
			{
				NetChuuiObj.SetActive(true);
			}
		}
		public void PushNetChuiCloseButton()
		{
			NetChuuiObj.SetActive(false);
			StartCoroutine(CoPushNetChuiCloseButton());
		}
		IEnumerator CoPushNetChuiCloseButton()
		{
			// isTapStart is set one frame after the panel closes, not in the frame of the closing
			// tap.
			yield return 0;
			LinkGuiManager.isTapStart=true;
		}





		public void SetFailedSkipped()
		{
			if(LinkGuiManager.isEnding==true)
			{
				LinkGuiManager.SetReturnTitle();
			}
			else
			{
				LinkGuiManager.isTapStart=true;
			}
		}


		public void SetAdfuri()
		{
			// With no network, the failed-video path runs without trying the video. If no object
			// named "AdfuriNative" exists, nothing happens.
			if(Application.internetReachability==NetworkReachability.NotReachable)
			{
				SetNetChuui();
			}
			else
			{
				GameObject AdfuriGameObject = GameObject.Find("AdfuriNative");
				if(AdfuriGameObject!=null)
				{
					AdfuriGameObject.GetComponent<AdfurikunSampleC>().SetPlayMovieReward();
				}
			}
		}

	}
}
