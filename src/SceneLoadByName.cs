/*
 * Starts loading the named scene. OnSceneLoad subscribers run first, then SimpleQuest's scene
 * loader gets the request with the save flag and a minimum delay, default 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadByName : MonoBehaviour
{
    [SerializeField]
    private string sceneName;
    [SerializeField]
    private float minimalDelay = 3f;
    [SerializeField]
    private bool saveAsLastLoading = true;
    public delegate void EmptyDelegate();
    public EmptyDelegate OnSceneLoad;
    public void Load()
    {
        OnSceneLoad?.Invoke();
        SimpleQuest.Instance.Scenes.LoadSceneAsync(sceneName, saveAsLastLoading, minimalDelay);
    }
}
