/*
 * Runs the two-page how-to-play panel on the title screen, with a looping animation for each page.
 * Opening, closing and each page button play a sound. The page buttons also stop whatever page
 * animation is running and start the one for the new page, keeping its handle in SetPageCoroutine.
 * The length of that array also serves as the page count for the label and the button bounds. Text
 * comes from two parallel string arrays chosen by the saved language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewYearName
{
	public class HowToScript : MonoBehaviour 
	{
		public TitleScript LinkTitleScript;
		public GameObject HowToRootObj;
		public GameObject StartMenuObj;
		public GameObject[] HowToObj;
		public int Language = 0;
		public GameObject YubiImageRoot;
		public GameObject[] YubiImage;
		public GameObject YubiImageRoot1;
		public GameObject[] YubiImage1;
		public Text[] HowToText;
		public string[] HowToTextJ;
		public string[] HowToTextE;

		/// <summary>
		/// One slot per page holding that page's running animation, so StopPageAnim can end it; its
		/// Length of 2 is also the number of pages.
		/// </summary>
		Coroutine[] SetPageCoroutine;

		public int PageNum = 0;
		public Text PageText;
		public GameObject LeftButtonObj;
		public GameObject RightButtonObj;

		/// <summary>
		/// Waypoints for the finger on page 1, visited in order 0 to 3, while KeyPos holds the
		/// key's start (2), enlarged spot (0) and end (1).
		/// </summary>
		public RectTransform[] YubiPos;

		public GameObject KeyImageObj;
		public RectTransform[] KeyPos;

		public GameObject[] BGImageObj;

		public GameObject UseItemImageObj;
		public GameObject UseDoorObj;

		string SaveName = "NewYearSaveName";

		// Use this for initialization
		void Start () 
		{
			HowToRootObj.SetActive(false);
			// Allocated in Start, so PushHowToButton and the page buttons must not run before
			// Start.
			SetPageCoroutine = new Coroutine[2];
		}
		
		// Update is called once per frame
		void Update () 
		{
			
		}

		public void PushHowToButton()
		{
			// Opening always starts at page 0 and its animation, whatever page was shown last.
			PageNum = 0;
			LinkTitleScript.PlaySound( 0, 1.0f);
			SetLanguage();
			HowToRootObj.SetActive(true);
			StartMenuObj.SetActive(false);
			SetPage();
			SetPageText();

			SetPageCoroutine[0] = StartCoroutine(CoSetPage0());
		}

		/// <summary>
		/// Page 0 shows the first background and blinks between two finger images every 0.4 seconds
		/// until stopped.
		/// </summary>
		IEnumerator CoSetPage0()
		{
			BGImageObj[0].SetActive(true);
			BGImageObj[1].SetActive(false);

			YubiImage[0].SetActive(true);
			YubiImage[1].SetActive(false);

			while(true)
			{
				yield return new WaitForSeconds(0.4f);
				YubiImage[0].SetActive(false);
				YubiImage[1].SetActive(true);

				yield return new WaitForSeconds(0.4f);
				YubiImage[0].SetActive(true);
				YubiImage[1].SetActive(false);
			}
		}


		/// <summary>
		/// Each loop restarts from a fixed state: finger at YubiPos[0], key at KeyPos[2] with scale
		/// 1, and item and door images hidden, so a stop and restart midway leaves nothing over.
		/// </summary>
		IEnumerator CoSetPage1()
		{
			while(true)
			{
				BGImageObj[0].SetActive(false);
				BGImageObj[1].SetActive(true);
				YubiImage1[0].SetActive(true);
				YubiImage1[1].SetActive(false);
				UseItemImageObj.SetActive(false);
				UseDoorObj.SetActive(false);
				KeyImageObj.SetActive(true);

				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = YubiPos[0].anchoredPosition;

				KeyImageObj.GetComponent<RectTransform>().anchoredPosition = KeyPos[2].anchoredPosition;
				KeyImageObj.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);

				float Timer = 1.2f;
				float t = 0.0f;
				float p = 0.0f;
				Vector2 orip;

				orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				// p = t / Timer can pass 1 on the last frame; Mathf.Lerp clamps it, so the finger
				// ends exactly on YubiPos[1].
				while(t < Timer)
				{
					t += Time.deltaTime;
					p = t / Timer;
					Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
					pos.x = Mathf.Lerp(orip.x, YubiPos[1].anchoredPosition.x, p);
					pos.y = Mathf.Lerp(orip.y, YubiPos[1].anchoredPosition.y, p);
					YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
					yield return 0;
				}


				yield return new WaitForSeconds(0.4f);
				YubiImage1[0].SetActive(false);
				YubiImage1[1].SetActive(true);
				yield return new WaitForSeconds(0.4f);
				YubiImage1[0].SetActive(true);
				YubiImage1[1].SetActive(false);

				Timer = 0.5f;
				t = 0.0f;
				p = 0.0f;
				orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				// The key moves to KeyPos[0] while its scale grows by 2p from 1 toward 3; at p =
				// 0.5 the scale is 2.
				while(t < Timer)
				{
					t += Time.deltaTime;
					p = t / Timer;
					Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
					pos.x = Mathf.Lerp(orip.x, KeyPos[0].anchoredPosition.x, p);
					pos.y = Mathf.Lerp(orip.y, KeyPos[0].anchoredPosition.y, p);
					KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;

					Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
					sc.x = 1.0f + p * 2;
					sc.y = 1.0f + p * 2;
					KeyImageObj.GetComponent<RectTransform>().localScale = sc;
					yield return 0;
				}


				yield return new WaitForSeconds(0.5f);

				Timer = 1.0f;
				t = 0.0f;
				p = 0.0f;
				orip = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				// The key then shrinks by the reverse formula 3 - 2p while moving to KeyPos[1], so
				// it ends back near scale 1.
				while(t < Timer)
				{
					t += Time.deltaTime;
					p = t / Timer;
					Vector2 pos = KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
					pos.x = Mathf.Lerp(orip.x, KeyPos[1].anchoredPosition.x, p);
					pos.y = Mathf.Lerp(orip.y, KeyPos[1].anchoredPosition.y, p);
					KeyImageObj.GetComponent<RectTransform>().anchoredPosition = pos;

					Vector3 sc = KeyImageObj.GetComponent<RectTransform>().localScale;
					sc.x = 3.0f - p * 2;
					sc.y = 3.0f - p * 2;
					KeyImageObj.GetComponent<RectTransform>().localScale = sc;
					yield return 0;
				}


				yield return new WaitForSeconds(0.5f);

				Timer = 1.0f;
				t = 0.0f;
				p = 0.0f;
				orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				while(t < Timer)
				{
					t += Time.deltaTime;
					p = t / Timer;
					Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
					pos.x = Mathf.Lerp(orip.x, YubiPos[2].anchoredPosition.x, p);
					pos.y = Mathf.Lerp(orip.y, YubiPos[2].anchoredPosition.y, p);
					YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
					yield return 0;
				}


				yield return new WaitForSeconds(0.4f);
				YubiImage1[0].SetActive(false);
				YubiImage1[1].SetActive(true);
				yield return new WaitForSeconds(0.4f);
				YubiImage1[0].SetActive(true);
				YubiImage1[1].SetActive(false);
				UseItemImageObj.SetActive(true);


				Timer = 1.0f;
				t = 0.0f;
				p = 0.0f;
				orip = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				while(t < Timer)
				{
					t += Time.deltaTime;
					p = t / Timer;
					Vector2 pos = YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
					pos.x = Mathf.Lerp(orip.x, YubiPos[3].anchoredPosition.x, p);
					pos.y = Mathf.Lerp(orip.y, YubiPos[3].anchoredPosition.y, p);
					YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition = pos;
					yield return 0;
				}


				yield return new WaitForSeconds(0.4f);


				YubiImage1[0].SetActive(false);
				YubiImage1[1].SetActive(true);
				yield return new WaitForSeconds(0.4f);
				YubiImage1[0].SetActive(true);
				YubiImage1[1].SetActive(false);
				UseItemImageObj.SetActive(false);
				KeyImageObj.SetActive(false);
				// The last step hides the key and item and shows the door, held for one second
				// before the loop resets everything.
				UseDoorObj.SetActive(true);



				yield return new WaitForSeconds(1.0f);
			}
		}

		private void SetLanguage()
		{
			// Only the values 0 and 1 change the text, and any other saved value leaves the labels
			// as they were. HowToTextJ and HowToTextE need at least as many entries as HowToText.
			Language = PlayerPrefs.GetInt("Language", 0);
			for(int i = 0; i < HowToText.Length; i ++)
			{
				if(Language == 0)
				{
					HowToText[i].text = HowToTextJ[i];
				}
				else if(Language == 1)
				{
					HowToText[i].text = HowToTextE[i];
				}
			}
		}

		public void PushCloseButton()
		{
			LinkTitleScript.PlaySound( 0, 1.0f);
			HowToRootObj.SetActive(false);
			StartMenuObj.SetActive(true);
			StopPageAnim();
		}

		public void PushLeftButton()
		{
			LinkTitleScript.PlaySound( 0, 1.0f);
			// Stopping first keeps only one page animation running at a time.
			StopPageAnim();
			PageNum -= 1;
			// Clamps at page 0, and the page 0 animation is started only when landing there.
			if(PageNum == -1)
			{
				PageNum = 0;
			}
			if(PageNum == 0)
			{
				SetPageCoroutine[0] = StartCoroutine(CoSetPage0());
			}

			SetPageText();
			SetPage();
		}

		public void PushRightButton()
		{
			LinkTitleScript.PlaySound( 0, 1.0f);
			StopPageAnim();
			PageNum += 1;
			// Past the last page the number wraps to 0, and page 1's animation starts only when
			// PageNum becomes 1.
			if(PageNum == SetPageCoroutine.Length)
			{
				PageNum = 0;
			}
			if(PageNum == 1)
			{
				SetPageCoroutine[1] = StartCoroutine(CoSetPage1());
			}

			SetPageText();
			SetPage();
		}

		void StopPageAnim()
		{
			for(int i = 0; i < SetPageCoroutine.Length; i ++)
			{
				if(SetPageCoroutine[i] != null)
				{
					StopCoroutine(SetPageCoroutine[i]);
				}
			}
		}

		void SetPageText()
		{
			int p = PageNum + 1;
			PageText.text = p.ToString() + "/" + SetPageCoroutine.Length;
		}

		void SetPage()
		{
			// The checks run in order and later ones override earlier ones: with two pages,
			// PageNum 1 first turns both buttons on and then hides Right.
			if(PageNum == 0)
			{
				LeftButtonObj.SetActive(false);
				RightButtonObj.SetActive(true);
			}
			if(PageNum > 0)
			{
				LeftButtonObj.SetActive(true);
				RightButtonObj.SetActive(true);
			}
			if(PageNum == SetPageCoroutine.Length - 1)
			{
				LeftButtonObj.SetActive(true);
				RightButtonObj.SetActive(false);
			}
		}
	}
}
