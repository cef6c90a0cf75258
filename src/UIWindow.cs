/*
 * Lets a UI element be dragged by the pointer and brought to the front when pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIWindow :MonoBehaviour, IDragHandler, IPointerDownHandler {

	public void OnDrag(PointerEventData eventData){
		transform.position += (Vector3)eventData.delta;
	}

	public void OnPointerDown(PointerEventData eventData){
		transform.SetAsLastSibling ();
	}
}
