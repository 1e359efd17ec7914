using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class OnItemReactSoundPlay : MonoBehaviour
{
    public List<AudioClip> sounds;

    // Start is called before the first frame update
    private void Start()
    {
        if (sounds.Count == 0)
            sounds.Add(null);
    }

    public void PlaySound()
    {
        AudioManager.PlaySound(sounds[Random.Range(0, sounds.Count)]);
    }
}
