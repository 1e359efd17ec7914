/*
 * Shows or hides the pause menu object, or loads the scene named Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuController : MonoBehaviour
{
    [SerializeField] private GameObject menu;

    public void OpenMenu(){ menu.SetActive(true); }
    public void CloseMenu(){ menu.SetActive(false); }
    public void ExitToMenu(){ SceneManager.LoadScene("Start"); }
}
