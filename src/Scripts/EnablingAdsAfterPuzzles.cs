using UnityEngine;
using UnityEngine.EventSystems;


public class EnablingAdsAfterPuzzles : MonoBehaviour, IPointerDownHandler
{
	public EmptyDelegate OnPress;

	public delegate void EmptyDelegate();


	public void OnPointerDown(PointerEventData eventData)
	{
		OnPress();
	}
}
