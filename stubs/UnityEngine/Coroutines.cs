// Stand-in for the Unity engine's coroutine scheduler: StartCoroutine/StopCoroutine, the yield
// instructions (null or a number: next frame; WaitForSeconds: game time; WaitForEndOfFrame;
// a nested Coroutine or IEnumerator) and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Coroutines.Phase phase;
        internal int readyFrame;
        internal float readyTime;
        internal Coroutine waitingOn;

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }
    }

    internal static class Coroutines
    {
        internal enum Phase { Update, Fixed, EndOfFrame }

        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = methodName };
            c.stack.Push(routine);
            running.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in running.Where(x => x.owner == (object)owner && which(x)).ToList()) Finish(c);
        }

        static void Finish(Coroutine c) { c.done = true; running.Remove(c); }

        internal static void Clear() { running.Clear(); invokes.Clear(); }

        /// Runs the routine until its next yield, and records what it waits for.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.Report(e); Finish(c); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                c.waitingOn = null;
                c.phase = Phase.Update;
                c.readyFrame = Time.frameCount + 1;
                c.readyTime = 0;
                // Besides WaitForSeconds, WaitForEndOfFrame, a Coroutine and an IEnumerator, any
                // yielded value waits one frame, as in Unity. This stub has no WaitForFixedUpdate,
                // so no routine is ever given the Fixed phase and the Fixed pass of Resume wakes
                // nothing.
                if (y is WaitForSeconds w) { c.readyTime = Time.time + w.seconds; c.readyFrame = 0; }
                else if (y is WaitForEndOfFrame) { c.phase = Phase.EndOfFrame; c.readyFrame = Time.frameCount; }
                else if (y is Coroutine nested) c.waitingOn = nested;
                else if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                return;
            }
        }

        internal static void Resume(Phase phase)
        {
            foreach (Coroutine c in running.ToList())
            {
                if (c.done || c.phase != phase) continue;
                if (c.waitingOn != null ? !c.waitingOn.done : (Time.frameCount < c.readyFrame || Time.time + 1e-5f < c.readyTime)) continue;
                Advance(c);
            }
            if (phase != Phase.Update) return;
            foreach (var call in invokes.ToList())
            {
                if (Time.time + 1e-5f < call.time) continue;
                invokes.Remove(call);
                if (call.owner) Engine.Send(call.owner, call.method);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) { invokes.Add((owner, method, Time.time + delay)); }
    }
}
