/*
 * Relays the UI event system's begin-drag, drag and end-drag callbacks to optional Action
 * delegates. Other code can react to drags without implementing the handler interfaces, and a null
 * delegate is simply skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenleDor.AEX
{
	public class DragLimit : MonoBehaviour, IBeginDragHandler, IDragHandler,IEndDragHandler{
		public RectTransform Content;

		public System.Action OnDragAction;
		public System.Action OnBeginDragAction;
		public System.Action OnEndDragAction;


		public void OnDrag(PointerEventData data)
		{
			
			if (OnDragAction != null) {
				OnDragAction ();	
			}

		}	
		public void OnBeginDrag(PointerEventData data)
		{
			if (OnBeginDragAction != null) {
				OnBeginDragAction ();	
			}

		}

		public void OnEndDrag(PointerEventData data)
		{

			if (OnEndDragAction != null) {
				OnEndDragAction ();	
			}
		}

	}
}
