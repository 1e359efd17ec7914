/*
 * Makes the window draggable by the pointer and relays Strength and Vibrancy values as events to
 * subscribers.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public partial class UIWindowBase : MonoBehaviour, IDragHandler
{
	private RectTransform m_transform;
	public event Action<float> ChangedStrength, ChangedVibrancy;

	private void Start()
	{
		this.m_transform = (base.transform as RectTransform);
	}

	public void OnDrag(PointerEventData eventData)
	{
		RectTransform root = this.m_transform.root as RectTransform;
		// The delta is divided by the root scale to convert screen movement into canvas units; at
		// scale 2, a 10-pixel drag moves the window 5 units.
		this.m_transform.anchoredPosition += eventData.delta / root.localScale.x;
	}

	public void ChangeStrength(float value)
	{
		this.ChangedStrength?.Invoke(value);
	}

	public void ChangeVibrancy(float value)
	{
		this.ChangedVibrancy?.Invoke(value);
	}
}
