/*
 * Each pointer press on this UI object runs OnPress, which Awake wires to clear
 * AdvManager.instance.blockCounter.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class EnablingAdsAfterPuzzles : MonoBehaviour, IPointerDownHandler
{
	public EmptyDelegate OnPress;

	public delegate void EmptyDelegate();

	private void Awake()
	{
		OnPress += () => AdvManager.instance.blockCounter = false;
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		OnPress();
	}
}
