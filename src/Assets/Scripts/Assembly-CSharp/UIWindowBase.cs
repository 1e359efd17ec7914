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
		RectTransform transform = this.m_transform;
		RectTransform root = this.m_transform.root as RectTransform;
		transform.anchoredPosition += eventData.delta / root.localScale.x;
	}

	public void ChangeStrength(float value)
	{
		Action<float> changedStrength = this.ChangedStrength;
		if (changedStrength == null)
		{
			return;
		}
		changedStrength(value);
	}

	public void ChangeVibrancy(float value)
	{
		Action<float> changedVibrancy = this.ChangedVibrancy;
		if (changedVibrancy == null)
		{
			return;
		}
		changedVibrancy(value);
	}
}
