// Shared by the ad SDK stand-ins (Google Mobile Ads, Yandex Mobile Ads): a load answers on a later frame, loaded
// or failed; a show plays its steps one frame after another; after Destroy nothing more is raised.
using System;
using UnityEngine;

internal sealed class AdStandInCore
{
    private readonly Func<bool> failLoads;
    private readonly Func<bool> failShows;
    private readonly Action countLoad;
    private readonly Action countShow;
    private int loadGeneration;
    private bool loaded;
    private bool destroyed;

    internal AdStandInCore(Func<bool> failLoads, Func<bool> failShows, Action countLoad, Action countShow)
    {
        this.failLoads = failLoads;
        this.failShows = failShows;
        this.countLoad = countLoad;
        this.countShow = countShow;
    }

    internal bool IsLoaded => loaded && !destroyed;

    internal void Load(Action onLoaded, Action<string> onFailed)
    {
        countLoad();
        bool fail = failLoads();
        loaded = false;
        int generation = ++loadGeneration;
        EngineHost.Defer(() =>
        {
            if (destroyed || generation != loadGeneration) return;
            if (fail) { onFailed("Ad failed to load (stand-in setting FailLoads)."); return; }
            loaded = true;
            onLoaded();
        });
    }

    internal void Show(Action<string> onFailedToShow, params Action[] steps)
    {
        countShow();
        if (!IsLoaded || failShows())
        {
            EngineHost.Defer(() =>
            {
                if (!destroyed) onFailedToShow?.Invoke("The ad is not ready to be shown.");
            });
            return;
        }
        loaded = false; // an ad shows once
        Step(steps, 0);
    }

    private void Step(Action[] steps, int i)
    {
        if (i >= steps.Length) return;
        EngineHost.Defer(() =>
        {
            if (destroyed) return;
            steps[i]();
            Step(steps, i + 1);
        });
    }

    internal void Destroy() { destroyed = true; loaded = false; }
}
