/*
 * Shows or hides the scorpion slot by toggling both its sprite renderer and its GameObject, and
 * records the result in IsScorpionInSlot. The renderer is fetched on first use, so either method
 * works without earlier setup.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Collider2D))]
public class ScorpionSlot : MonoBehaviour
{
	public bool IsScorpionInSlot
	{
		get;
		private set;
	}

	public void Show()
	{
		if (this.sr == null)
		{
			this.sr = base.GetComponent<SpriteRenderer>();
		}
		this.sr.enabled = true;
		base.gameObject.SetActive(true);
		this.IsScorpionInSlot = true;
	}

	public void Hide()
	{
		if (this.sr == null)
		{
			this.sr = base.GetComponent<SpriteRenderer>();
		}
		this.sr.enabled = false;
		base.gameObject.SetActive(false);
		this.IsScorpionInSlot = false;
	}

	private SpriteRenderer sr;
}
