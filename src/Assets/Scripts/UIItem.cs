/*
 * Represents one inventory slot that holds an InventoryItem and shows its icon, or a transparent
 * image when empty. Its required components add dragging, collider and drop reactions. Awake
 * passes the serialized inventoryChangeObjects list to the reaction component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UIDragableElement))]
[RequireComponent(typeof(CanvasGroup))]
[RequireComponent(typeof(Image))]
[RequireComponent(typeof(OnEndDragReactionWithCollider))]
[RequireComponent(typeof(OnReactWithItemInventoryChange))]
[RequireComponent(typeof(RectTransform))]
public class UIItem: MonoBehaviour
{
	private Image img;
	private OnReactWithItemInventoryChange reactWithItem;
	[SerializeField] private List<InventoryChangeObject> inventoryChangeObjects; // lista
	public InventoryItem item;
	public Vector3 startPos;
	
	private void Awake()
	{
		this.img = this.GetComponent<Image>();
		this.reactWithItem = this.GetComponent<OnReactWithItemInventoryChange>();

		// An empty list leaves the reaction component's own list unchanged.
		if (this.reactWithItem && this.inventoryChangeObjects.Count > 0)
		        this.reactWithItem.inventoryChangeObjects = this.inventoryChangeObjects;
	}

	public void UpdateItem()
	{
		if (this.item != null)
		{
			this.img.sprite = this.item.icon;
			Color newColor = this.img.color;
			newColor.a = 1;
			this.img.color = newColor;
		}
		else
		{
			Color newColor = this.img.color;
			newColor.a = 0;
			this.img.color = newColor;
		}
	}
}
