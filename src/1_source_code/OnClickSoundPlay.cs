using Elvito.Sound.Player;
using UnityEngine;
using UnityEngine.EventSystems;

public class OnClickSoundPlay : MonoBehaviour, IPointerDownHandler
{
    public AudioClip sound;
    public bool playOnce;

    public void OnPointerDown(PointerEventData eventData)
    {
        PlaySound();
    }

    public void PlaySound()
    {
        SoundPlayer.Instance.Play(sound);
        if (playOnce)
            Destroy(this);
    }
}
