/*
 * Narrows the play area once at Start on screens whose height-to-width ratio is below 1.775.
 * SetChangeWide insets three panels equally on both sides within an 800-unit width, shows the
 * background image, and shrinks each item box in proportion to the ratio gap.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace NewYearName
{
	public class ChangeWide : MonoBehaviour
	{
		public RectTransform UIChangeWide;
		public RectTransform RoomChangeWide;
		public RectTransform FrontChangeWide;
		public GameObject BGImage;
		public GameObject[] ItemBoxObj;
		public GameObject[] ItemBoxPosObj;
		public GameObject UIRootObj;
		void Start()
		{
			SetChangeWide();

		}
		void Update()
		{
		}
		public void SetChangeWide()
		{
			float wide = Screen.width;
			float hight = Screen.height;
			float wideHigth = hight / wide;
			// Ratios of 1.775 or more leave the layout and the background image untouched.
			if (wideHigth < 1.775f)
			{
				BGImage.SetActive(true);
				// Example on a 1080x1600 screen: 1600/1.775 truncates to 901, and 901*800/1080
				// truncates to 667, so each side is inset (800-667)/2 = 66 units; every step uses
				// integer truncation.
				int temphigh = (int)(hight / 1.775f);
				temphigh = temphigh * 800 / (int)wide;
				int tempwide = (800 - temphigh) / 2;
				RoomChangeWide.offsetMin = new Vector2(tempwide, 0);
				RoomChangeWide.offsetMax = new Vector2(-tempwide, 0);

				UIChangeWide.offsetMin = new Vector2(tempwide, 0);
				UIChangeWide.offsetMax = new Vector2(-tempwide, 0);

				FrontChangeWide.offsetMin = new Vector2(tempwide, 0);
				FrontChangeWide.offsetMax = new Vector2(-tempwide, 0);

				// For the same screen the ratio is about 1.481, giving a scale of 1 - 0.294*0.5,
				// about 0.853.
				float hikakukekka = 1f - (1.775f - wideHigth) * 0.5f;
				float yajipos = (1.775f - wideHigth) * 0f;

				// ItemBoxPosObj is indexed in step with ItemBoxObj, so it needs at least as many
				// entries, and every object in both arrays needs an Image.
				for (int i = 0; i < ItemBoxObj.Length; i++)
				{
					ItemBoxObj[i].transform.localScale = new Vector3(hikakukekka, hikakukekka, hikakukekka);
					var v3temp = ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition;
					var v3temp2 = ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition;
					v3temp.y -= yajipos;
					v3temp2.y -= yajipos;
					ItemBoxObj[i].GetComponent<Image>().rectTransform.localPosition = v3temp;
					ItemBoxPosObj[i].GetComponent<Image>().rectTransform.localPosition = v3temp2;
				}

			}

		}
		/// <summary>
		/// Recurses through every descendant of go and lowers by yajipos each one whose Image
		/// sprite has one of the three listed names.
		/// </summary>
		void YajiIdou(GameObject go,float yajipos)
		{
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.GetComponent<Image>() != null)
				{
					if (child.gameObject.GetComponent<Image>().sprite.name == "Yaji" ||
						child.gameObject.GetComponent<Image>().sprite.name == "YajiL" ||
						child.gameObject.GetComponent<Image>().sprite.name == "YajiModoru")
					{
						var v3temp = child.gameObject.GetComponent<Image>().rectTransform.localPosition;
						v3temp.y -= yajipos;
						child.gameObject.GetComponent<Image>().rectTransform.localPosition = v3temp;
					}
				}
				if (child.childCount > 0)
				{
					YajiIdou(child.gameObject, yajipos);
				}

			}

		}

	}


}
