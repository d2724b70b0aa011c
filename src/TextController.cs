using UnityEngine;
using UnityEngine.UI;

namespace NewYearName
{
	/// <summary>
	/// Shows the opening text at the room's start and the ending text from ChangeStart, one page a
	/// tap, in GuiManager.TextUiObj; after the last page it hands back to the GuiManager.
	/// </summary>
	public class TextController : MonoBehaviour
	{
		public GuiManager LinkGuiManager;
		public int LanguageMode;		//0:Japanese 1:English
		public string[] StartTextJ;
		public string[] StartTextE;
		public string[] EndTextJ;
		public string[] EndTextE;

		string[] PageText;
		int PageNum;
		bool isEnd;

		void Start()
		{
			LanguageMode = PlayerPrefs.GetInt("Language", 0);
			LinkGuiManager.isMove = false;
			SetPage(LanguageMode == 0 ? StartTextJ : StartTextE);
		}

		void Update()
		{
			if (PageText != null && Input.GetMouseButtonUp(0))
			{
				PageNum++;
				if (PageNum < PageText.Length)
				{
					LinkGuiManager.TextUiObj.GetComponent<Text>().text = PageText[PageNum];
				}
				else
				{
					PageText = null;
					if (isEnd)
					{
						LinkGuiManager.TextControllGameEnd();
					}
					else
					{
						LinkGuiManager.TextControllEnd();
					}
				}
			}
		}

		public void ChangeStart()
		{
			isEnd = true;
			SetPage(LanguageMode == 0 ? EndTextJ : EndTextE);
		}

		void SetPage(string[] text)
		{
			PageText = text;
			PageNum = 0;
			LinkGuiManager.TextUiObj.SetActive(true);
			LinkGuiManager.TextUiObj.GetComponent<Text>().text = PageText[0];
		}
	}
}
