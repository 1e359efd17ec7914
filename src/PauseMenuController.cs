using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuController : MonoBehaviour
{
    [SerializeField] private GameObject menu;

    public void OpenMenu(){}
    public void CloseMenu(){}
    public void ExitToMenu(){}
}
