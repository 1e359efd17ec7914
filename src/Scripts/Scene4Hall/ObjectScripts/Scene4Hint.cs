/*
 * A hint button that plays an arrow animation for the current hint step and hides it after ten
 * seconds. ShowHint takes the clip from the child of arrowsParent at the hint index and plays it
 * on arrowsParent's own Animation. Update counts time only while the arrow is showing.
 */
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
			base.Start();
			FreeHintOn();
		}

		private void Update()
		{
			if (!timerActive) return;
			timer += Time.deltaTime;
			// ShowArrowAnim resets the timer, so the arrow hides ten seconds after the last hint
			// request, and counting stops.
			if (timer >= 10)
				HideArrow();
		}

		protected override void ShowHint()
		{
			StopAnimations();
			ShowArrowAnim(arrowsParent.transform.GetChild(hintSubnumber).GetComponent<Animation>().clip);
		}

		private void ShowArrowAnim(AnimationClip clip)
		{
			arrowsParent.SetActive(true);
			arrowsParent.GetComponent<Animation>().clip = clip;
			arrowsParent.GetComponent<Animation>().Play();
			timer = 0;
			timerActive = true;
		}

		public void HideArrow()
		{
			timerActive = false;
			arrowsParent.SetActive(false);
		}

		public void FreeHintOn()
		{
			hintButton.SetActive(true);
		}

		public void FreeHintOff()
		{
			hintButton.SetActive(false);
		}

		private void StopAnimations()
		{
			arrowsParent.GetComponent<Animation>().Stop();
		}

		private void HighlightItem(string name)
		{
		}
	}
}
