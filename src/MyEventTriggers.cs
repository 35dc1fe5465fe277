/*
 * Forwards pointer events to the HoldTest on the same GameObject: pressing starts a hold, and
 * either releasing or leaving the element ends it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MyEventTriggers : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	
	public HoldTest hTest;
	public void Awake()
	{
			// Replaces any HoldTest set in the inspector.
			hTest = GetComponent<HoldTest>();
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		hTest.PointerUp();
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		hTest.PointerDown();
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		hTest.PointerUp();
	}	
	
	
}
