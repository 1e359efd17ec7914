/*
 * On click, rotates the controller's currently active toggle right or left, choosing the direction
 * by the rightRotate flag.
 */
namespace Scene11Loft
{
	using UnityEngine;

	public class RotateToggleCollider : MonoBehaviour
	{
		public bool rightRotate;

		public void OnMouseDown()
		{
			ToggleButton toggle = FindObjectOfType<RobotGameStateController>().activeToogle.GetComponent<ToggleButton>();
			if (rightRotate)
				toggle.RotateRight();
			else
				toggle.RotateLeft();
		}
	}
}
