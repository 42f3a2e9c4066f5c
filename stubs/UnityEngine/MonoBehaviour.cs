// Stands in for Unity's MonoBehaviour and coroutines: a coroutine is a stack of enumerators stepped once a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(co);
            co.step();
            return co;
        }

        internal override Component copy()
        {
            MonoBehaviour c = (MonoBehaviour)base.copy();
            c.started = false;
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        Coroutine waiting;
        internal bool done;
        internal readonly int started_frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            started_frame = EngineLoop.frame;
            if (routine != null) stack.Push(routine);
        }

        // Runs until the next yield null (or anything else that is not an IEnumerator or Coroutine).
        // A yielded IEnumerator runs nested at once; a yielded Coroutine is waited for.
        internal void step()
        {
            if (done) return;
            if (waiting != null)
            {
                if (!waiting.done) return;
                waiting = null;
            }
            try
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext()) { stack.Pop(); continue; }
                    if (done) return;
                    object y = top.Current;
                    if (y is IEnumerator e) { stack.Push(e); continue; }
                    if (y is Coroutine c)
                    {
                        if (c.done) continue;
                        waiting = c;
                        return;
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                Debug.Log("coroutine failed: " + ex);
            }
            done = true;
        }
    }
}
