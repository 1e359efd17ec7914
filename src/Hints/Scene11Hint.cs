namespace Scene11Loft
{
	using GlobalScripts;
	using UnityEngine;

	public class Scene11Hint : HintButton
	{
		public GameObject arrowsParent;

		public GameObject arrows2;

		private float timer;

		private bool timerActive;

		[SerializeField]
		private GameObject hintController;

		public Scene11Hint instance;

		public int HintSubnumber
		{
			get
			{
				return default(int);
			}
			set { }
		}

		public void Awake()
		{
		}

		private void Update()
		{
		}

		protected override void ShowHint()
		{
		}

		private void ShowArrowAnim(AnimationClip clip)
		{
		}

		/// <summary>
		/// Скрыть указатели с лофт-пола
		/// </summary>
		public void HideArrow()
		{
		}

		public void FreeHintOn()
		{
		}

		public void FreeHintOff()
		{
		}

		private void StopAnimations()
		{
		}

		private void HighlightItem(string name)
		{
		}
	}
}
