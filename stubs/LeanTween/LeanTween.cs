// Stand-in for LeanTween: scale really scales the transform over its time on the frame loop (eases approximated).
using System;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeSpring
}

public class LTDescr
{
    private readonly Transform target;
    private readonly Vector3 to;
    private readonly float time;
    private Vector3 from;
    private bool started;
    private float elapsed;
    private readonly int createdFrame = Time.frameCount;
    private LeanTweenType ease = LeanTweenType.linear;

    internal LTDescr(Transform target, Vector3 to, float time)
    {
        this.target = target;
        this.to = to;
        this.time = time;
        EngineHost.OnFrame(Tick);
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    private bool Tick()
    {
        if (target == null) return false; // its object was destroyed
        if (Time.frameCount == createdFrame) return true; // it starts on the next frame
        if (!started) { started = true; from = target.localScale; }
        elapsed += Time.deltaTime;
        if (time <= 0f || elapsed >= time - 1e-5f) { target.localScale = to; return false; }
        float k = Ease(elapsed / time);
        target.localScale = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
        return true;
    }

    private float Ease(float t)
    {
        if (ease == LeanTweenType.easeSpring)
        {
            // a damped overshoot: 0 at t=0, past 1 early on, settling on 1 at t=1
            float rest = 1f - t;
            return 1f - rest * rest * (float)Math.Cos(3.0 * Math.PI * t);
        }
        return t;
    }
}

public class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return new LTDescr(gameObject.transform, to, time);
    }
}
