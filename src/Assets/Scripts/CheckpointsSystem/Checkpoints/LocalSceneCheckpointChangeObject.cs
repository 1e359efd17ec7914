using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalSceneCheckpointChangeObject : AbstractCheckpointChangeObject
{
    public bool ignoreAnimationComponent;
    public List<AudioClip> soundsAfterAnimation;

    public override void ChangeChekpoint()
    {
    }
    private IEnumerator AnimationProcess()
    {
        return null;
    }

    public void PlaySoundAfterAnimation()
    {
    }
}
