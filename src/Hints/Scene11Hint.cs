/*
 * Shows hint arrows on the scene 11 loft. ShowHint takes the child of arrowsParent at index
 * HintSubnumber, copies that child's animation clip onto arrowsParent's own Animation and plays
 * it. Update counts time while arrows are shown and hides both arrow groups after ten seconds.
 * FreeHintOn and FreeHintOff switch the inherited hint button on and off.
 */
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
				return hintSubnumber;
			}
			set { hintSubnumber = value; }
		}

		public void Awake()
		{
			instance = this;
		}

		private void Update()
		{
			if (!timerActive) return;
			timer += Time.deltaTime;
			if (timer >= 10)
				HideArrow();
		}

		protected override void ShowHint()
		{
			StopAnimations();
			// HintSubnumber must be a valid child index of arrowsParent.
			ShowArrowAnim(arrowsParent.transform.GetChild(HintSubnumber).GetComponent<Animation>().clip);
		}

		private void ShowArrowAnim(AnimationClip clip)
		{
			arrowsParent.SetActive(true);
			arrowsParent.GetComponent<Animation>().clip = clip;
			arrowsParent.GetComponent<Animation>().Play();
			// Resetting the timer here restarts the ten-second countdown for each new hint.
			timer = 0;
			timerActive = true;
		}

		/// <summary>
		/// Скрыть указатели с лофт-пола
		/// </summary>
		public void HideArrow()
		{
			timerActive = false;
			arrowsParent.SetActive(false);
			arrows2.SetActive(false);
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
