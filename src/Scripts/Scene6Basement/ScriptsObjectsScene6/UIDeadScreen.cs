/*
 * A death screen that fades its Image from clear to opaque over fadeTime seconds. It then shows
 * the death text and a restart button that reloads the active scene by name.
 */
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
			restartButton.onClick.AddListener(() => SceneManager.LoadScene(SceneManager.GetActiveScene().name));
		}

		public void FadeIn()
		{
			// The image is fetched on each call, so it is set even if FadeIn runs before Start.
			img = GetComponent<Image>();
			currentCoroutine = StartCoroutine(FadeCoroutine(0f, 1f, false));
		}

		private IEnumerator FadeCoroutine(float alphaStart, float alphaEnd, bool disableInEnd)
		{
			// Alpha follows elapsed time: with fadeTime 2, at t = 0.5 alpha is 0.25. A fadeTime of
			// zero skips the loop, and the final alpha is set after it.
			for (float t = 0f; t < fadeTime; t += Time.deltaTime)
			{
				img.color = new Color(img.color.r, img.color.g, img.color.b, Mathf.Lerp(alphaStart, alphaEnd, t / fadeTime));
				yield return null;
			}
			img.color = new Color(img.color.r, img.color.g, img.color.b, alphaEnd);
			deadText.SetActive(!disableInEnd);
			restartButton.gameObject.SetActive(!disableInEnd);
			if (disableInEnd)
				gameObject.SetActive(false);
		}
	}
}
