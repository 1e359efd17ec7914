/*
 * Sets a local scene checkpoint to true. If enabled, it first plays the object's Animation
 * component to its end and then plays a list of sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalSceneCheckpointChangeObject : AbstractCheckpointChangeObject
{
    public bool ignoreAnimationComponent;
    public List<AudioClip> soundsAfterAnimation;

    public override void ChangeChekpoint()
    {
        StartCoroutine(AnimationProcess());
    }
    private IEnumerator AnimationProcess()
    {
        Animation animation = GetComponent<Animation>();
        if (!ignoreAnimationComponent && animation != null)
        {
            animation.Play();
            yield return new WaitWhile(() => animation.isPlaying);
            PlaySoundAfterAnimation();
        }
        // This line is reached in the same frame when there is no Animation or
        // ignoreAnimationComponent is set. In that case the after-animation sounds are not played.
        SimpleQuest.Instance.Checkpoints.SetLocalSceneCheckpoint(key, true);
    }

    public void PlaySoundAfterAnimation()
    {
        foreach (AudioClip sound in soundsAfterAnimation)
            AudioManager.PlaySound(sound);
    }
}
