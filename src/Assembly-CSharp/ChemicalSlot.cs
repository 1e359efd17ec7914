/*
 * Shows one potion in a slot. Show fetches the SpriteRenderer on first use, records the potion,
 * picks the matching serialized sprite and activates the object. Hide clears the active flag and
 * deactivates the object.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class ChemicalSlot : MonoBehaviour
{
	public ChemicalPotions potion
	{
		get;
		private set;
	}

	public bool IsSlotActive
	{
		get;
		private set;
	}

	public void Show(ChemicalPotions potion)
	{
		if (this.sr == null)
		{
			this.sr = base.GetComponent<SpriteRenderer>();
		}
		this.potion = potion;
		// A potion value other than these three keeps the previous sprite but still marks the slot
		// active.
		switch (potion)
		{
		case ChemicalPotions.Green:
			this.sr.sprite = this.GreenPotion;
			break;
		case ChemicalPotions.Orange:
			this.sr.sprite = this.OrangePotion;
			break;
		case ChemicalPotions.Brown:
			this.sr.sprite = this.BrownPotion;
			break;
		}
		this.IsSlotActive = true;
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		this.IsSlotActive = false;
		base.gameObject.SetActive(false);
	}

	[SerializeField]
	private Sprite GreenPotion;

	[SerializeField]
	private Sprite OrangePotion;

	[SerializeField]
	private Sprite BrownPotion;

	private SpriteRenderer sr;
}
