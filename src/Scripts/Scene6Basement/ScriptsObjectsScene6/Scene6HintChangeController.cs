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
		}

		public void Item0React()
		{
		}

		public void ItemsTaken(string key)
		{
		}

		private void FreeHintOn()
		{
		}

		private void FreeHintOff()
		{
		}

	}
}
