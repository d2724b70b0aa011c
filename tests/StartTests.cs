using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : Play
	{
		// R13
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
	}
}
