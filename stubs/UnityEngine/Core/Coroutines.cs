// Stand-in for UnityEngine's coroutines and yield instructions (Unity engine API), for running the game's scripts outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private double waitUntil = -1;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (waitUntil < 0) waitUntil = Time.unscaledTimeExact + waitTime;
                bool waiting = Time.unscaledTimeExact + 1e-6 < waitUntil;
                if (!waiting) waitUntil = -1;
                return waiting;
            }
        }

        public override void Reset() => waitUntil = -1;
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => predicate();
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Seconds, FixedUpdate, Custom, Coroutine }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal int yieldFrame;
        internal double until;
        internal CustomYieldInstruction custom;
        internal Coroutine waitFor;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        internal static void Clear()
        {
            foreach (Coroutine co in running) co.done = true;
            running.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(Coroutine co)
        {
            co.done = true;
            running.Remove(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.owner == owner && ReferenceEquals(co.routine, routine)) Stop(co);
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (ReferenceEquals(co.owner, owner)) Stop(co);
            }
        }

        // Resumes the coroutines whose wait is over: the WaitForFixedUpdate ones after FixedUpdate, the others after Update.
        internal static void Resume(bool fixedPhase)
        {
            foreach (Coroutine co in running.ToArray())
            {
                if (co.done || co.yieldFrame >= Time.frameCount) continue;
                bool ready;
                switch (co.wait)
                {
                    case Coroutine.Wait.FixedUpdate:
                        ready = fixedPhase;
                        break;
                    case Coroutine.Wait.NextFrame:
                        ready = !fixedPhase;
                        break;
                    case Coroutine.Wait.Seconds:
                        ready = !fixedPhase && Time.timeExact + 1e-6 >= co.until;
                        break;
                    case Coroutine.Wait.Coroutine:
                        ready = !fixedPhase && co.waitFor.done;
                        break;
                    case Coroutine.Wait.Custom:
                        if (fixedPhase) continue;
                        try
                        {
                            ready = !co.custom.keepWaiting;
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e, co.owner);
                            Stop(co);
                            continue;
                        }
                        break;
                    default:
                        ready = false;
                        break;
                }
                if (ready) Advance(co);
            }
        }

        // Runs the coroutine up to its next yield and records what it waits for.
        private static void Advance(Coroutine co)
        {
            co.wait = Coroutine.Wait.None;
            co.custom = null;
            co.waitFor = null;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, co.owner);
                    Stop(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count > 0) continue;
                    Stop(co);
                    foreach (Coroutine waiter in co.waiters.ToArray())
                    {
                        if (!waiter.done && waiter.waitFor == co) Advance(waiter);
                    }
                    return;
                }
                object yielded = top.Current;
                co.yieldFrame = Time.frameCount;
                switch (yielded)
                {
                    case null:
                        co.wait = Coroutine.Wait.NextFrame;
                        return;
                    case WaitForSeconds seconds:
                        co.wait = Coroutine.Wait.Seconds;
                        co.until = Time.timeExact + seconds.seconds;
                        return;
                    case WaitForFixedUpdate _:
                        co.wait = Coroutine.Wait.FixedUpdate;
                        return;
                    case Coroutine other:
                        if (other.done) continue;
                        co.wait = Coroutine.Wait.Coroutine;
                        co.waitFor = other;
                        other.waiters.Add(co);
                        return;
                    case CustomYieldInstruction custom:
                        bool keepWaiting;
                        try
                        {
                            keepWaiting = custom.keepWaiting;
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e, co.owner);
                            Stop(co);
                            return;
                        }
                        if (!keepWaiting) continue;
                        co.wait = Coroutine.Wait.Custom;
                        co.custom = custom;
                        return;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    default:
                        co.wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }
    }
}
