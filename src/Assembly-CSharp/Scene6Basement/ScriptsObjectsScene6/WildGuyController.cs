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
		}

		public void BlockMovement()
		{
		}

		public void UnblockMovement()
		{
		}

		private IEnumerator WildGuyAttackCoroutine()
		{
			return null;
		}
	}
}
