/*
 * Passes the horizontal distance of each UI pointer drag to RotationDrag on
 * Aplikacija.Instance.girl and logs it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RotationGirl : MonoBehaviour
{
	private RectTransform rect;
	
	// Use this for initialization
	void Start() {
	}

	// Update is called once per frame
	void Update() {
	}

	public void Awake() 
    {
		this.rect = GetComponent<RectTransform>();
	}

	public void OnDrag (BaseEventData eventData)
	{
        PointerEventData ped = eventData as PointerEventData;
        // Only pointer events carry a delta, so other event data is ignored.
        if (ped == null)
            return;

        Aplikacija.Instance.girl.RotationDrag(ped.delta.x);

        Debug.Log("OnDrag Delta: " + ped.delta.x);
	}
}
