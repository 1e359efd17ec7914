/*
 * Loads scenes by name and raises three events around each load: started, ready to switch and
 * loaded. Both load paths set IsLoading and wait at least minimalDelay; the async path also holds
 * activation until loading is done. Init must run first, because only its sceneLoaded subscription
 * raises OnSceneWasLoaded and clears IsLoading. saveAsLast stores the name in PlayerPrefs for
 * LoadLastOrDefaultScene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
    public event Action OnSceneStartLoading;
    public event Action OnSceneIsLoadAndPreparedToSwitch;
    public event Action OnSceneWasLoaded;

    private const string LAST_SCENE_PREF_KEY = "LAST_SCENE_PREF_KEY";

    public bool IsLoading { get; private set; }

    public void Init()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        IsLoading = false;
        OnSceneWasLoaded?.Invoke();
    }

    public void LoadLastOrDefaultScene(string defaultSceneName, float minimalDelay)
    {
        // Falls back to defaultSceneName when no scene name has been saved.
        LoadSceneAsync(PlayerPrefs.GetString(LAST_SCENE_PREF_KEY, defaultSceneName), false, minimalDelay);
    }

    public void LoadScene(string sceneName, bool saveAsLast)
    {
        LoadScene(sceneName, saveAsLast, 0f);
    }

    public void LoadScene(string sceneName, bool saveAsLast, float minimalDelay)
    {
        if (saveAsLast)
            PlayerPrefs.SetString(LAST_SCENE_PREF_KEY, sceneName);
        StartCoroutine(LoadSceneWithMinimalDelayCoroutine(sceneName, minimalDelay));
    }

    public void LoadSceneAsync(string sceneName, bool saveAsLast)
    {
        LoadSceneAsync(sceneName, saveAsLast, 0f);
    }

    public void LoadSceneAsync(string sceneName, bool saveAsLast, float minimalDelay)
    {
        if (saveAsLast)
            PlayerPrefs.SetString(LAST_SCENE_PREF_KEY, sceneName);
        StartCoroutine(LoadSceneAsyncWithMinimalDelayCoroutine(sceneName, minimalDelay));
    }

    private IEnumerator LoadSceneWithMinimalDelayCoroutine(string sceneName, float minimalDelay)
    {
        IsLoading = true;
        OnSceneStartLoading?.Invoke();
        // This path only waits here; the actual load starts after the ready event.
        yield return new WaitForSeconds(minimalDelay);
        OnSceneIsLoadAndPreparedToSwitch?.Invoke();
        SceneManager.LoadScene(sceneName);
    }

    private IEnumerator LoadSceneAsyncWithMinimalDelayCoroutine(string sceneName, float minimalDelay)
    {
        IsLoading = true;
        OnSceneStartLoading?.Invoke();
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        operation.allowSceneActivation = false;
        yield return new WaitForSeconds(minimalDelay);
        // With activation held back, Unity stops progress at 0.9 until allowSceneActivation is
        // set, so this waits for loading to finish rather than for 1.0.
        while (operation.progress < 0.9f)
            yield return null;
        OnSceneIsLoadAndPreparedToSwitch?.Invoke();
        operation.allowSceneActivation = true;
    }
}
