namespace Scene11Loft
{
	using UnityEngine;

	public class RotateToggleCollider : MonoBehaviour
	{
		public bool rightRotate;

		public void OnMouseDown()
		{
		}
	}
}
