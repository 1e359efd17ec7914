/*
 * Sets the hint step on the HintButton of hintButton as the basement puzzle advances: step 1 after
 * Item0React, then itemCounter + 1 after each ItemsTaken call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Scene6Basement
{
	public class Scene6HintChangeController : MonoBehaviour
	{
		public List<GameObject> changeHintObjects;
		public GameObject hintButton;
		private bool poisonPickedUp;
		private bool MonsterIsDead;

		private int itemCounter;
		private bool item1PickedUp;
		private bool item2PickedUp;
		private bool item3PickedUp;

		private void Start() 
		{
			FreeHintOn();
		}

		public void Item0React()
		{
			MonsterIsDead = true;
			hintButton.GetComponent<GlobalScripts.HintButton>().hintSubnumber = 1;
		}

		public void ItemsTaken(string key)
		{
			// Every call counts whatever the key, so the first take sets step 2 and the second
			// sets step 3.
			itemCounter++;
			hintButton.GetComponent<GlobalScripts.HintButton>().hintSubnumber = itemCounter + 1;
		}

		private void FreeHintOn()
		{
			hintButton.GetComponent<GlobalScripts.HintButton>().ShowArrow();
		}

		private void FreeHintOff()
		{
		}

	}
}
