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
		}
	}
}
