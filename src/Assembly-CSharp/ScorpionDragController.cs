/*
 * When a drag ends, disables this object's 2D collider so it cannot be dragged again.
 */
using UnityEngine;

public class ScorpionDragController : MonoBehaviour, IEndColliderDrag
{
	public void OnEndColliderDrag()
	{
		base.GetComponent<Collider2D>().enabled = false;
	}
}
