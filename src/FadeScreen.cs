/*
 * Fades a full-screen Image to opaque when the scene loader reports that a load has started, and
 * fades it back to transparent and hides its GameObject once the new scene has loaded. Both fades
 * share one coroutine slot, so a new fade stops the running one first. gameobjectActive mirrors
 * OnEnable/OnDisable, which lets FadeIn re-activate the object before starting a coroutine on it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class FadeScreen : MonoBehaviour
{
    private Image img;
    [SerializeField] private float fadeTime = 1;
    public Coroutine currentCoroutine;
    private bool gameobjectActive;

    void Start()
    {
        img = GetComponent<Image>();
        SimpleQuest.Instance.Scenes.OnSceneStartLoading += FadeIn;
        SimpleQuest.Instance.Scenes.OnSceneWasLoaded += FadeOut;
    }

    void OnDestroy()
    {
        SimpleQuest.Instance.Scenes.OnSceneStartLoading -= FadeIn;
        SimpleQuest.Instance.Scenes.OnSceneWasLoaded -= FadeOut;
    }

    private void FadeIn()
    {
        if (!gameobjectActive)
            gameObject.SetActive(true);
        if (currentCoroutine != null)
            StopCoroutine(currentCoroutine);
        currentCoroutine = StartCoroutine(FadeCoroutine(0, 1, false));
    }

    private void FadeOut()
    {
        // Nothing to fade when already hidden, and an inactive GameObject cannot start a
        // coroutine.
        if (!gameobjectActive)
            return;
        if (currentCoroutine != null)
            StopCoroutine(currentCoroutine);
        currentCoroutine = StartCoroutine(FadeCoroutine(1, 0, true));
    }

    private IEnumerator FadeCoroutine(float alphaStart, float alphaEnd, bool disableInEnd)
    {
        var color = img.color;
        // With fadeTime 1 and 0.25 s frames, alpha steps 0, 0.25, 0.5, 0.75 during a fade-in, and
        // the lines after the loop set it to exactly alphaEnd.
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            color.a = Mathf.Lerp(alphaStart, alphaEnd, t / fadeTime);
            img.color = color;
            yield return null;
        }
        color.a = alphaEnd;
        img.color = color;
        if (disableInEnd)
            gameObject.SetActive(false);
    }

    void OnEnable()
    {
        gameobjectActive = true;
    }

    void OnDisable()
    {
        gameobjectActive = false;
    }
}
