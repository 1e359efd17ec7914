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

    void Start(){}

    void OnDestroy(){}

    private void FadeIn(){}

    private void FadeOut(){}

    private IEnumerator FadeCoroutine(float alphaStart, float alphaEnd, bool disableInEnd){ return null; }

    void OnEnable(){}

    void OnDisable(){}
}
