/*
 * Plays a press sound on click; only buttons flagged as correct then ask the scene's
 * RobotGameStateController to check all toggle positions.
 */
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
			robotController = FindObjectOfType<RobotGameStateController>();
		}

		private void Update()
		{
		}

		private void OnMouseDown()
		{
			AudioManager.PlaySound(onPressSound);
			if (correctButton)
				robotController.CheckState();
		}

		private void OnMouseUp()
		{
		}
	}
}
