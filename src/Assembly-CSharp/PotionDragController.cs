/*
 * Declares the collider drag callbacks and a potion that shows a drag sprite while it is held. On
 * release it restores the normal sprite. It then adds its potion to the machine if a cast over the
 * machine's area hits this object's collider.
 */
using UnityEngine;

public interface IBeginColliderDrag
{
	void OnBeginColliderDrag();
}

public interface IEndColliderDrag
{
	void OnEndColliderDrag();
}

[RequireComponent(typeof(SpriteRenderer))]
public class PotionDragController : MonoBehaviour, IBeginColliderDrag, IEndColliderDrag
{
	private void Awake()
	{
		this.sr = base.GetComponent<SpriteRenderer>();
		this.normalSprite = this.sr.sprite;
	}

	private void OnDisable()
	{
		this.sr.sprite = this.normalSprite;
	}

	public void OnBeginColliderDrag()
	{
		this.sr.sprite = this.dragSprite;
	}

	public void OnEndColliderDrag()
	{
		this.sr.sprite = this.normalSprite;
		ChemicalMachine machine = Object.FindObjectOfType<ChemicalMachine>();
		// The cast covers zero distance: a capsule at the machine's position, sized by its local
		// scale. Only colliders overlapping that area count.
		if (System.Array.Exists(Physics2D.CapsuleCastAll(machine.transform.position, machine.transform.localScale, CapsuleDirection2D.Horizontal, 0f, Vector2.zero), hit => hit.collider.gameObject == base.gameObject))
		{
			machine.AddPotion(this.potion);
		}
	}

	[SerializeField]
	private Sprite dragSprite;

	[SerializeField]
	private ChemicalPotions potion;

	private Sprite normalSprite;

	private SpriteRenderer sr;
}
