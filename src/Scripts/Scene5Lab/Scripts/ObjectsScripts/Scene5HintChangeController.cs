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
		}

		public void Item0React()
		{
		}

		public void Item1PickUp()
		{
		}

		public void Item2PickUp()
		{
		}

		public void GoToBookshelf()
		{
		}

		public void GoFromBookshelf()
		{
		}

		public void GoToMixer()
		{
		}

		public void GoToBook()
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
