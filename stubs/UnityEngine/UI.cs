// Stand-in for the Unity engine: UI graphics and the pointer events of the event system.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public bool raycastTarget = true;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Unity's PointerEventData takes an EventSystem in its constructor; this one needs none and
	/// carries only the press raycast.
	/// </summary>
	public class PointerEventData
	{
		public RaycastResult pointerPressRaycast;
	}
}
