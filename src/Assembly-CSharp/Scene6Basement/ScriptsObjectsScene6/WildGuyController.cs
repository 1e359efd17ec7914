/*
 * Moves the wild guy to each waypoint in list order, waiting one second before each jump and
 * holding while movement is blocked. After the last waypoint, it shows the death canvas and starts
 * its fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Scene6Basement
{
	public class WildGuyController : MonoBehaviour
	{
		[SerializeField]
		private List<GameObject> wayPoints;
		[SerializeField]
		private GameObject wildGuy;
		[SerializeField]
		private GameObject deadScreenCanvas;
		[SerializeField]
		private UIDeadScreen deadScreen;
		private bool blockMovement;

		private void Start() 
		{
			StartCoroutine(WildGuyAttackCoroutine());
		}

		public void BlockMovement()
		{
			blockMovement = true;
		}

		public void UnblockMovement()
		{
			blockMovement = false;
		}

		private IEnumerator WildGuyAttackCoroutine()
		{
			foreach (GameObject point in wayPoints)
			{
				yield return new WaitForSeconds(1f);
				// The block is checked after the delay, so a block set during the second still
				// stops the next jump.
				yield return new WaitWhile(() => blockMovement);
				wildGuy.transform.position = point.transform.position;
			}
			deadScreenCanvas.SetActive(true);
			deadScreen.FadeIn();
		}
	}
}
