/*
 * Counts letter clicks for the alphabet door. Each 'A' adds one, and any other letter plays an
 * error sound, spawns smoke under this object and resets the count to zero. Once the count reaches
 * needClicks, it plays a sound, invokes onOpen, stores 1 under the checkpoint PlayerPrefs key and
 * deactivates setActiveOnDisable.
 */
using System;
using UnityEngine;
using GlobalScripts;


namespace Scene8ChidrensRoom
{
    public class AlphabetDoorClickCounter : MonoBehaviour
    {
        [SerializeField] private int needClicks;
        private int clickCounter;
        [SerializeField] private string AlphabetDoorCheckpoint;
        
        [SerializeField] public GameObject smokeParticles;

        public GameObject setActiveOnDisable;

        public Action onOpen;
        
        public void AddClick(char letter)
        {
            if (letter == 'A')
            {
                clickCounter++;
                // Uses >=, so every 'A' after the target reruns the open steps: with needClicks 3,
                // both the third and the fourth A trigger them, and with 0 the first A does.
                if (clickCounter >= needClicks)
                {
                    AudioManager.instance.PlaySoundInside("SmokeEmerade");
                    onOpen?.Invoke();
                    // The PlayerPrefs key name comes from the inspector field.
                    PlayerPrefs.SetInt(AlphabetDoorCheckpoint, 1);
                    setActiveOnDisable.SetActive(false);
                }
            }
            else
            {
                AudioManager.instance.PlaySoundInside("SmokeEmeradeError");
                Instantiate(smokeParticles, transform);
                clickCounter = 0;
            }
        }
    }
}
