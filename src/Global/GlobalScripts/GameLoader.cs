/*
 * Handles the main menu: StartNewGame resets saved progress in PlayerPrefs and opens Scene1,
 * LoadGame reads the same progress keys to pick a scene to resume, and the other buttons open the
 * privacy page or quit. The two game methods share state only through PlayerPrefs keys from
 * Constants. Start, StartNewGame and LoadGame each point GlobalSayPhrase.Instance.Script at
 * JsonPath13, so that singleton must exist before the menu starts.
 */
using DataContainers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// ReSharper disable once CheckNamespace
namespace GlobalScripts
{
    public class GameLoader : MonoBehaviour
    {
        /// <summary>
        /// Writes the start state: EntranceField becomes 1, every other listed flag, the eight
        /// inventory slots and the stored time become 0, then the values are saved,
        /// Variables.NewGame is raised and Scene1 replaces all loaded scenes.
        /// </summary>
        public void StartNewGame()
        {
            // EntranceField is the one flag that starts at 1; LoadGame never reads it, so it has
            // no effect on which scene a save resumes into.
            PlayerPrefs.SetInt(Constants.EntranceField, 1);
            PlayerPrefs.SetInt(Constants.Timer, 0);
            PlayerPrefs.SetInt(Constants.Cellbench, 0);
            PlayerPrefs.SetInt(Constants.Cell13, 0);
            PlayerPrefs.SetInt(Constants.Police, 0);
            PlayerPrefs.SetInt(Constants.Autocross, 0);
            PlayerPrefs.SetInt(Constants.Town, 0);
            PlayerPrefs.SetInt(Constants.Yard, 0);
            PlayerPrefs.SetInt(Constants.Safecode, 0);
            PlayerPrefs.SetInt(Constants.Safe, 0);
            PlayerPrefs.SetInt(Constants.Restaurant, 0);
            PlayerPrefs.SetInt(Constants.Greenhouse, 0);
            PlayerPrefs.SetInt(Constants.GreenhouseArchway, 0);
            PlayerPrefs.SetInt(Constants.FoodField, 0);
            PlayerPrefs.SetInt(Constants.Post, 0);
            PlayerPrefs.SetInt(Constants.Final, 0);
            PlayerPrefs.SetInt(Constants.FunnyHunt, 0);
            PlayerPrefs.SetInt(Constants.Garage, 0);
            PlayerPrefs.SetInt(Constants.GarageArchway, 0);
            PlayerPrefs.SetInt(Constants.GameController, 0);
            PlayerPrefs.SetInt(Constants.Cabinet, 0);
            PlayerPrefs.SetInt(Constants.TableUsed, 0);
            PlayerPrefs.SetInt(Constants.OozeAquired, 0);
            PlayerPrefs.SetInt(Constants.RestaurantScale, 0);
            PlayerPrefs.SetInt(Constants.YardInventory, 0);
            PlayerPrefs.SetInt(Constants.Snake, 0);
            PlayerPrefs.SetInt(Constants.Trash, 0);
            PlayerPrefs.SetInt(Constants.SnakeGlass, 0);
            PlayerPrefs.SetInt(Constants.PostFlag, 0);
            PlayerPrefs.SetInt(Constants.Carposter, 0);
            PlayerPrefs.SetInt(Constants.Deers, 0);
            PlayerPrefs.SetInt(Constants.Tub, 0);
            PlayerPrefs.SetInt(Constants.BenchCase, 0);
            PlayerPrefs.SetInt(Constants.Central, 0);
            PlayerPrefs.SetInt(Constants.TableZoom, 0);
            PlayerPrefs.SetInt(Constants.GG, 0);
            PlayerPrefs.SetInt(Constants.GreenhouseArchway, 0);
            // Time is written with SetFloat, unlike the int flags around it, so code reading this
            // key needs GetFloat.
            PlayerPrefs.SetFloat(Constants.Time,0);
            GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath13);
            // Each slot is its own key made by appending the index, so slot 3 is
            // Constants.Inventory + 3; indices 0 to 7 give eight slots, and RemoveAllItems below
            // also empties SimpleQuest.Instance.Inventory itself.
            PlayerPrefs.SetInt(Constants.Inventory + 0, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 1, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 2, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 3, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 4, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 5, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 6, 0);
            PlayerPrefs.SetInt(Constants.Inventory + 7, 0);
            SimpleQuest.Instance.Inventory.RemoveAllItems();
            PlayerPrefs.SetInt(Constants.Crane, 0);
            PlayerPrefs.SetInt(Constants.HammerTaken, 0);
            PlayerPrefs.SetInt(Constants.Post12ORock, 0);
            PlayerPrefs.SetInt(Constants.StickObjectsInventory, 0);
            PlayerPrefs.SetInt(Constants.Poster12Male, 0);
            PlayerPrefs.SetInt(Constants.OoozeUsed, 0);
            PlayerPrefs.SetInt(Constants.MBPlaybackPosKey, 0);
            PlayerPrefs.SetInt(Constants.MBClipIndexKey, 0);
            // Flushes every change above to disk before the scene load, so the reset holds even if
            // the app closes right after.
            PlayerPrefs.Save();
            // Raised after saving and before the load, so it is already true when Scene1 starts.
            Variables.NewGame = true;
            SceneManager.LoadScene("Scene1", LoadSceneMode.Single);
        }


        /// <summary>
        /// The first key whose value is 1 decides the scene, so reordering these branches changes
        /// where a save resumes; GetInt reads a missing key as 0.
        /// </summary>
        public void LoadGame()
        {
            GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath13);
            
            // Example: with Post = 1 and Garage = 1, Post is tested first and Scene8 loads; Garage
            // counts only when no key above it is 1.
            if (PlayerPrefs.GetInt(Constants.Post) == 1)
            {
                SceneManager.LoadScene("Scene8", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Final) == 1)
            {
                SceneManager.LoadScene("Scene10", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.FunnyHunt) == 1)
            {
                SceneManager.LoadScene("Scene11", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Garage) == 1)
            {
                SceneManager.LoadScene("Scene4", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.GarageArchway) == 1)
            {
                SceneManager.LoadScene("Scene4Archway", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.GameController) == 1)
            {
                SceneManager.LoadScene("Scene9", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Cabinet) == 1)
            {
                SceneManager.LoadScene("Scene12", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.FoodField) == 1)
            {
                SceneManager.LoadScene("Scene2", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.SnakeGlass) == 1)
            {
                // SnakeGlass is tested before Snake and Trash, so Snake = 1 with SnakeGlass = 1
                // resumes in Scene5End, not Scene5Second.
                SceneManager.LoadScene("Scene5End", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Snake) == 1)
            {
                SceneManager.LoadScene("Scene5Second", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Trash) == 1)
            {
                SceneManager.LoadScene("Scene5", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.YardInventory) == 1)
            {
                SceneManager.LoadScene("Scene3Third", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Yard) == 1)
            {
                SceneManager.LoadScene("Scene3SecondStep", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Safe) == 1)
            {
                SceneManager.LoadScene("Scene1Finish", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Safecode) == 1)
            {
                SceneManager.LoadScene("Scene1SecondStep", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Restaurant) == 1)
            {
                SceneManager.LoadScene("Scene2Second", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Autocross) == 1)
            {
                SceneManager.LoadScene("Scene4Second", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Town) == 1)
            {
                SceneManager.LoadScene("Scene3", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Police) == 1)
            {
                SceneManager.LoadScene("Scene1Fourth", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Cellbench) == 1)
            {
                // Only the exact value 1 matches; a key holding 2 is skipped as if it were 0.
                SceneManager.LoadScene("Scene1Second", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Cell13) == 1)
            {
                SceneManager.LoadScene("Scene1Third", LoadSceneMode.Single);
            }
            else if (PlayerPrefs.GetInt(Constants.Timer) == 1)
            {
                // Scene names are matched as written, including the space here, so they must equal
                // the names in the build's scene list.
                SceneManager.LoadScene("Scene1Fifth session", LoadSceneMode.Single);
            }
            else
            {
                // Reached when no checked key equals 1, such as right after StartNewGame, which
                // sets every key tested here to 0.
                SceneManager.LoadScene("Scene1", LoadSceneMode.Single);
            }
        }
        
        

        /// <summary>
        /// Hands the privacy page address to the platform's browser through Application.OpenURL; no
        /// saved state changes.
        /// </summary>
        public void BtnPrivacyPolicy()
        {
            Application.OpenURL("https://games.example/privacy");
        }
        
        /// <summary>
        /// Application.Quit ends a player build; in the Unity editor it does nothing.
        /// </summary>
        public void ExitGame()
        {
            Application.Quit();
        }
        
        /// <summary>
        /// Sets the phrase path as soon as the menu object starts, before either game button is
        /// pressed.
        /// </summary>
        public void Start()
        {
            GlobalSayPhrase.Instance.Script.SetLevelPath(GlobalSayPhrase.Instance.JsonPath13);
        }
    }
}
