/*
 * Lets a UI element follow the mouse while dragged, then snaps it back to its Awake position and
 * sibling order when the drag ends, or whenever it is enabled or disabled. During a drag it is
 * drawn last and lets raycasts pass through it.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDragableElement : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler 
{
	private Vector3 startPos;
	private int startSiblingIndex;
	private CanvasGroup cg;
	public event Action onBeginDrag = delegate { };
	public bool IsDragging { get; private set; } = false;
	public event Action OnEndDragging = delegate { };

	private void Awake()
	{
		this.startPos = this.transform.position;
		this.startSiblingIndex = this.transform.GetSiblingIndex();
		this.cg = this.GetComponent<CanvasGroup>();
	}

    private void OnEnable()
    {
        this.transform.position = this.startPos;
    }

    private void OnDisable()
    {
        this.transform.position = this.startPos;
    }
		
	public void OnBeginDrag(PointerEventData eventData)
	{
		this.IsDragging = true;
		// Turning off raycast blocking lets the pointer hit the element underneath, so drop
		// handlers such as UIItemOnDropReactionWithUIItem receive the drop.
		this.cg.blocksRaycasts = false;
		
		this.transform.SetAsLastSibling();

		if (this.onBeginDrag != null)
			this.onBeginDrag();
	}

	public void OnDrag(PointerEventData eventData)
	{
		this.transform.position = Input.mousePosition;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		this.transform.position = this.startPos;
		this.transform.SetSiblingIndex(this.startSiblingIndex);
        this.cg.blocksRaycasts = true;

		// Listeners run while IsDragging is still true.
		if (this.OnEndDragging != null)
		    this.OnEndDragging();
        
        this.IsDragging = false;
	}
}
