/*
 * Checks layout by screen shape and the press feedback of buttons. On a 1200 by 1600 screen the
 * three Change panels are inset by 100 on each side, a background image shows and the item slots
 * shrink to about 0.779; the default screen leaves them alone. A pressed object scales to 1.2 and
 * returns to 1 on release, and a drag cancels the room move that a click would make.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Tests
{
	public class StartTests : Play
	{
		[Fact]
		public void WideScreenInsetsThePanels()
		{
			Player.SetScreen(1200, 1600);
			Load("NYRoom");
			foreach (string panel in new[] { "RoomChangeWide", "UIChangeWide", "FrontChangeWide" })
			{
				RectTransform rect = (RectTransform)Obj(panel).transform;
				Assert.Equal(100, rect.offsetMin.x);
				Assert.Equal(-100, rect.offsetMax.x);
			}
			Assert.True(Shown("BGImage"));
			Assert.Equal(0.779f, Obj("ItemBoxObj0").transform.localScale.x, 3);
		}

		[Fact]
		public void TallScreenKeepsThePanels()
		{
			Load("NYRoom");
			Assert.Equal(0, ((RectTransform)Obj("UIChangeWide").transform).offsetMin.x);
			Assert.False(Shown("BGImage"));
		}

		// The pressed object grows and is restored on the click or at the end of a drag.
		[Theory]
		[InlineData("1", false, 1)]
		[InlineData("1", true, 0)]
		[InlineData("ItemBoxObj0", false, 0)]
		[InlineData("ItemBoxObj0", true, 0)]
		public void APressedButtonGrowsUntilReleased(string name, bool drag, int room)
		{
			Room();
			GameObject button = Obj(name);
			PointerEventData data = new PointerEventData { pointerPressRaycast = new RaycastResult { gameObject = button } };
			Player.Step(() => Player.Handler<IPointerDownHandler>(button).OnPointerDown(data));
			Assert.Equal(1.2f, button.transform.localScale.x);
			Player.Tap(button, null, drag);
			Assert.Equal(1f, button.transform.localScale.x);
			Assert.Equal(room, Saved("NazoFlag0"));
		}
	}
}
