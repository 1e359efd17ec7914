/*
 * Declares a hook run before a drag ends. Here it hides the item's object and turns off its 2D
 * collider.
 */
using UnityEngine;

public interface IBeforeEndDrag
{ 
	void BeforeEndDrag();
}

[RequireComponent(typeof(UIItem))]
[RequireComponent(typeof(BoxCollider2D))]
public class UIItemOnEndDragReactionWithCollider : MonoBehaviour, IBeforeEndDrag
{
	private UIItem item;

	private void Awake()
	{
		this.item = this.GetComponent<UIItem>();
	}

	public void BeforeEndDrag()
	{
		// This is the component's own object, so UIDragableElement.OnDisable also resets its
		// position.
		this.item.gameObject.SetActive(false);
		Collider2D coll = this.GetComponent<Collider2D>();
		coll.enabled = false;
	}
}
