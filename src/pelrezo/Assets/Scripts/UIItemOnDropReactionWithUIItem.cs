using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UIItem))]
public class UIItemOnDropReactionWithUIItem : MonoBehaviour, IDropHandler
{
	private UIItem item;

	private void Awake()
	{
		this.item = this.GetComponent<UIItem>();
	}

	public void OnDrop(PointerEventData eventData)
	{
	}
}
