/*
 * Lets a care item be dragged. Beginning a drag marks it as the dragged item and stops it blocking
 * raycasts. Dragging moves it to the pointer, and ending clears the mark and puts it back where it
 * began.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static GameObject itemBeingDragged;
    Vector3 startPosition;

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        // Lets the drop zone under the item receive the drop.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // It goes back here even after a zone took the drop.
        transform.position = startPosition;
    }
}
