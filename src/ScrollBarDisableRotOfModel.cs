/*
 * Holds GlobalVariables.disableGUI true while a pointer is pressed or dragging on the attached UI
 * element, and clears it on release or when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScrollBarDisableRotOfModel : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IBeginDragHandler, IEndDragHandler
{
	public void OnBeginDrag(PointerEventData eventData)
	{
		GlobalVariables.disableGUI = true;
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		GlobalVariables.disableGUI = false;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		GlobalVariables.disableGUI = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		// A release during a drag leaves the flag set, and OnEndDrag clears it.
		if (!eventData.dragging)
			GlobalVariables.disableGUI = false;
	}
}
