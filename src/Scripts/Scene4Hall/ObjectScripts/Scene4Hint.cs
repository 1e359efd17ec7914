using UnityEngine;
using UnityEngine.UI;
using GlobalScripts;

namespace Scene4Hall
{
	public class Scene4Hint : HintButton
	{
		public GameObject arrowsParent;

		[SerializeField]
		private GameObject hintPicture;
		protected float timer;

		private bool timerActive;

		private bool watchAd;

		public int HintSubnumber { get; set; }

		protected override void Start()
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
