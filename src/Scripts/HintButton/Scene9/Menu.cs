using System;
using UnityEngine.SceneManagement;

namespace Scene9Bedroom
{
    // starts at 1: a scene that is none of these reads as 0
    public enum ScenesID
    {
        Scene1Bedroom = 1,
        Cave3Scene,
        Cave4Scene,
        Cave5Scene
    }

    public static class Menu
    {
        public static ScenesID currentScene
        {
            get
            {
                Enum.TryParse(SceneManager.GetActiveScene().name, out ScenesID scene);
                return scene;
            }
        }
    }
}
