/*
 * Chooses which phrase file GlobalSayPhrase uses by comparing savedScene with the scene objects
 * GameController.ShowSceneHint returns for 19 and 20. The check runs once at Start and again
 * whenever ChangeLang is called.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace GlobalScripts
{
    public class LocalizationController : MonoBehaviour
    {
        //singletone
        public static LocalizationController Instance;


        public GameObject savedScene;

        /// <summary>
        /// Instance is taken when empty, or when FindObjectOfType finds a different
        /// LocalizationController than this one.
        /// </summary>
        private void Awake()
        {
            var loc = FindObjectOfType<LocalizationController>();
            if (Instance == null)
            {
                Instance = this;
            }
            else if (loc != this)
            {
                Instance = this;
            }
        }

        private void Start()
        {
            CheckScene();
        }

        private void Update()
        {
        }

        public void CheckScene()
        {
            // Object equality: only the exact object returned for 19 or 20 matches, and anything
            // else falls back to JsonPath13.
            if (savedScene == GameController.Instance.ShowSceneHint(19))
            {
                GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath19);
            }
            else if (savedScene == GameController.Instance.ShowSceneHint(20))
            {
                GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath20);
            }
            else
            {
                GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath13);
            }
        }

        /// <summary>
        /// Only repeats CheckScene, so the path is chosen again from the current savedScene.
        /// </summary>
        public void ChangeLang()
        {
            CheckScene();
        }

    }
}
