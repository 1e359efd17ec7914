using UnityEngine;
using UnityEngine.UI;
using GlobalScripts;

namespace Scene5Lab
{
	public class Scene5Hint : HintButton
	{
		public GameObject arrowsParent;

		[SerializeField]
		private GameObject bookColorsAnimation;

		private float timer;
		private bool timerActive;
		public bool watchAd;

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
