/*
 * Sets which hint step the Scene5Hint on hintButton shows as the lab puzzle advances. Each pickup
 * raises itemCounter, so the step becomes itemCounter + 1. Visiting the bookshelf, mixer or book
 * overrides this with fixed steps 4, 5 and 6.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Scene5Lab
{
	public class Scene5HintChangeController : MonoBehaviour
	{
		public List<GameObject> changeHintObjects;
		public GameObject hintButton;

		private int itemCounter;
		private bool item1PickedUp;
		private bool item2PickedUp;

		private void Start()
		{
			FreeHintOn();
		}

		public void Item0React()
		{
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = 1;
		}

		public void Item1PickUp()
		{
			item1PickedUp = true;
			itemCounter++;
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = itemCounter + 1;
		}

		public void Item2PickUp()
		{
			item2PickedUp = true;
			itemCounter++;
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = itemCounter + 1;
		}

		public void GoToBookshelf()
		{
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = 4;
		}

		public void GoFromBookshelf()
		{
			// Returns to the pickup-based step. For example, after one pickup, leaving the
			// bookshelf sets step 2 again.
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = itemCounter + 1;
		}

		public void GoToMixer()
		{
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = 5;
		}

		public void GoToBook()
		{
			hintButton.GetComponent<Scene5Hint>().HintSubnumber = 6;
		}

		private void FreeHintOn()
		{
			hintButton.GetComponent<Scene5Hint>().FreeHintOn();
		}

		private void FreeHintOff()
		{
		}
	}
}
