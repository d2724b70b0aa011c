using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace NewYearName
{
	/// <summary>
	/// Enlarges a pressed object and, on click, restores it and forwards it to the GuiManager.
	/// </summary>
	public class DragMove : MonoBehaviour, IDragHandler, IPointerClickHandler,
										 IEndDragHandler, IPointerDownHandler
	{
		GuiManager LinkGuiManager;

		void Start()
		{
			// Takes the first GuiManager found; if none is in the scene, PushButton throws on
			// click.
			LinkGuiManager = FindObjectOfType(typeof(GuiManager)) as GuiManager;
		}

		void Update()
		{
		}


		public void OnPointerDown(PointerEventData eventData)
		{
			// Scales the object the press raycast hit, which may be a child of this one.
			GameObject go = eventData.pointerPressRaycast.gameObject;
			go.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

		}


		public void OnPointerClick(PointerEventData eventData)
		{
			GameObject go = eventData.pointerPressRaycast.gameObject;
			// Scale is reset before forwarding, so the button is back to normal size whatever the
			// handler does.
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			PushButton(go);
		}

		/// <summary>
		/// Called by the EventSystem when a drag on this object ends.
		/// </summary>
		/// <param name="eventData"></param>
		public void OnEndDrag(PointerEventData eventData)
		{
			// Resets scale when a drag ends, since a drag off the button produces no click.
			GameObject go = eventData.pointerPressRaycast.gameObject;
			go.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		/// <summary>
		/// Called by the EventSystem when the object associated with this EventTrigger is being dragged.
		/// </summary>
		/// <param name="data"></param>
		public void OnDrag(PointerEventData data)
		{

		}

		void SoundButton(GameObject go)
		{
			string Name = go.name;
		}

		void PushButton(GameObject go)
		{

			LinkGuiManager.PushButton(go);
		}
	}

}
