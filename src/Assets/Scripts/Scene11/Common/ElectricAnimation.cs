/*
 * Cycles the SpriteRenderer through the serialized sprites, moving one frame each time over a
 * quarter second has built up.
 */
namespace Scene11Loft
{
	using UnityEngine;

	public class ElectricAnimation : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] sprites;

		private int counter;

		private float timer;

		private void FixedUpdate()
		{
			this.timer += Time.deltaTime;
			if (this.timer <= 0.25f) return;
			this.timer = 0;
			// Wraps back to index 0 after the last sprite.
			this.counter = (this.counter + 1) % this.sprites.Length;
			base.GetComponent<SpriteRenderer>().sprite = this.sprites[this.counter];
		}
	}
}
