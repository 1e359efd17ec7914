/*
 * Plays alternating tracks on each click of the gramophone: music1, then music2, then music1
 * again, first stopping any track still playing. While a track starts, the coroutine sets
 * gramophone_on in GameData and saves. When playback ends, it drops the volume to 0.5 and clears
 * the clip.
 */
using System.Collections;
using System.Collections.Generic;
using GlobalScripts;
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class GramophoneLogic : MonoBehaviour
    {
        public AudioClip music1;
        public AudioClip music2;
        
        private int musicNumber;
        private AudioSource source;
        private Coroutine musicCoroutine;
        
        private void Start()
        {
            source = GetComponent<AudioSource>();
        }

        private void OnMouseDown()
        {
            // Stopping the old coroutine skips its post-playback cleanup, which is harmless
            // because the new coroutine sets the volume back to 1.
            if(source.isPlaying)
            {
                source.Stop();
                StopCoroutine(musicCoroutine);
            }
            
            // musicNumber flips between 0 and 1 and picks which clip plays next.
            if(musicNumber == 0)
            { 
                musicCoroutine = StartCoroutine(MusicProcess(music1));
                musicNumber++;
            }
            else
            {
                musicCoroutine = StartCoroutine(MusicProcess(music2));
                musicNumber--;
            }
        }

        private IEnumerator MusicProcess(AudioClip clip)
        {
            source.volume = 1;
            source.clip = clip;
            source.Play();
            GameData.gramophone_on = true;
            GameData.Save();

            // Resumes only when the source stops playing; a click stops this coroutine first, so
            // the cleanup below runs only when a track finishes on its own.
            yield return new WaitWhile(() => source.isPlaying);
            
            source.volume = 0.5f;
            source.clip = null;
        }   
    }
}
