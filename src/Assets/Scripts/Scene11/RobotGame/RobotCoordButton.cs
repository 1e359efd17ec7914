namespace Scene11Loft
{
	using UnityEngine;

	public class RobotCoordButton : MonoBehaviour
	{
		private Sprite startSprite;

		public AudioClip onPressSound;

		public bool correctButton;

		private RobotGameStateController robotController;

		private void Start()
		{
		}

		private void Update()
		{
		}

		private void OnMouseDown()
		{
		}

		private void OnMouseUp()
		{
		}
	}
}
