namespace Scene11Loft
{
	using AudioController;
	using UnityEngine;

	public class RotateToggleCollider : MonoBehaviour
	{
		public bool rightRotate;

		public void OnMouseDown()
		{
		}
	}
}
