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

    public void Init() {}

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode) {}

    public void LoadLastOrDefaultScene(string defaultSceneName, float minimalDelay) {}

    public void LoadScene(string sceneName, bool saveAsLast) {}

    public void LoadScene(string sceneName, bool saveAsLast, float minimalDelay) {}

    public void LoadSceneAsync(string sceneName, bool saveAsLast) {}

    public void LoadSceneAsync(string sceneName, bool saveAsLast, float minimalDelay) {}

    private IEnumerator LoadSceneWithMinimalDelayCoroutine(string sceneName, float minimalDelay) { return null; }

    private IEnumerator LoadSceneAsyncWithMinimalDelayCoroutine(string sceneName, float minimalDelay) { return null; }
}
