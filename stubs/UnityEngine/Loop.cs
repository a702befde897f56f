// Stand-in for Unity's player loop: one frame = input and UI events, Start, Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, destroys.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Loop
    {
        sealed class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }

        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_invokes = new List<Invocation>();

        /// <summary>
        /// No FixedUpdate or physics step runs in this frame; Unity calls FixedUpdate before
        /// Update.
        /// </summary>
        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            EventSystems.Pointer.Process();
            MonoBehaviour[] live = Scene.s_live.ToArray();
            foreach (MonoBehaviour mb in live)
                if (mb.m_onEnabled && !mb.m_started && !mb.m_destroyed)
                {
                    mb.m_started = true;
                    if (Scene.Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
                }
            foreach (MonoBehaviour mb in live)
                if (mb.m_onEnabled && mb.m_started && !mb.m_destroyed) Scene.Call(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in live)
                if (mb.m_onEnabled && mb.m_started && !mb.m_destroyed) Scene.Call(mb, "LateUpdate");
            GUI.s_drawn.Clear();
            // OnGUI is called once per frame here; Unity calls it once per GUI event, so at least
            // twice a frame, for layout and for repaint.
            foreach (MonoBehaviour mb in live)
                if (mb.m_onEnabled && mb.m_started && !mb.m_destroyed) Scene.Call(mb, "OnGUI");
            RunCoroutines(true);
            Scene.ProcessDestroyQueue();
        }

        internal static void Reset()
        {
            s_coroutines.Clear();
            s_invokes.Clear();
        }

        // ---- coroutines -------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_owner = mb, m_routine = routine };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Step(co, false);
            return co;
        }

        /// <summary>Runs the coroutine to its next yield: a yielded IEnumerator (WWW included) runs nested.</summary>
        static void Step(Coroutine co, bool endPhase)
        {
            while (!co.m_done)
            {
                if (co.m_stack.Count == 0) { co.m_done = true; return; }
                IEnumerator e = co.m_stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.m_done = true; return; }
                if (co.m_done) return;
                if (!more) { co.m_stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { co.m_stack.Push(nested); continue; }
                co.m_wait = y;
                co.m_waitFrame = Time.frameCount;
                co.m_waitInEndPhase = endPhase;
                if (y is WaitForSeconds w) co.m_waitUntil = Time.time + w.m_Seconds;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endPhase)
        {
            object w = co.m_wait;
            if (w is WaitForEndOfFrame) return endPhase && (co.m_waitFrame < Time.frameCount || !co.m_waitInEndPhase);
            if (endPhase || co.m_waitFrame >= Time.frameCount) return false;
            if (w is WaitForSeconds) return Time.time >= co.m_waitUntil;
            if (w is Coroutine other) return other.m_done;
            if (w is AsyncOperation op) return op.isDone;
            return true;
        }

        static void RunCoroutines(bool endPhase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                GameObject g = co.m_owner.m_gameObject;
                if (co.m_owner.m_destroyed || g == null || !g.activeInHierarchy) { co.m_done = true; continue; }
                if (Ready(co, endPhase)) Step(co, endPhase);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        internal static void StopCoroutine(MonoBehaviour mb, Coroutine co)
        {
            if (co != null && co.m_owner == mb) co.m_done = true;
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (Coroutine co in s_coroutines)
                if (co.m_owner == mb && co.m_routine == routine) co.m_done = true;
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_coroutines)
                if (ReferenceEquals(co.m_owner, mb)) co.m_done = true;
        }

        // ---- Invoke -----------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            s_invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            s_invokes.RemoveAll(i => ReferenceEquals(i.owner, mb) && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method) =>
            s_invokes.Exists(i => ReferenceEquals(i.owner, mb) && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (Invocation i in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(i) || i.due > Time.time) continue;
                if (i.rate > 0) i.due += i.rate; else s_invokes.Remove(i);
                if (!i.owner.m_destroyed) Scene.Call(i.owner, i.method);
            }
        }
    }
}
