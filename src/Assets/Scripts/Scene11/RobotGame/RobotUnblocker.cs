/*
 * On start, invokes the robot controller's SwitchOnOther delegate exactly once.
 */
namespace Scene11Loft
{
	using UnityEngine;

	public class RobotUnblocker : MonoBehaviour
	{
		private void Start()
		{
			FindObjectOfType<RobotGameStateController>().SwitchOnOther();
		}
	}
}
