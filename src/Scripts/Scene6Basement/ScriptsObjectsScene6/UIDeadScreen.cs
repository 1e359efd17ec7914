using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Scene6Basement
{
	public class UIDeadScreen : MonoBehaviour
	{
		private Image img;

		[SerializeField]
		private Button restartButton;
		[SerializeField]
		private GameObject deadText;
		[SerializeField]
		private float fadeTime;

		private Coroutine currentCoroutine;

		private void Start()
		{
		}

		public void FadeIn()
		{
		}

		private IEnumerator FadeCoroutine(float alphaStart, float alphaEnd, bool disableInEnd)
		{
			return null;
		}
	}
}
