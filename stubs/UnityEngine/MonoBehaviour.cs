// Stand-in for UnityEngine.MonoBehaviour, coroutines and yield instructions: run by the frame loop (Loop.cs) in Unity's order.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_awoken, m_onEnabled, m_started;

        public Coroutine StartCoroutine(IEnumerator routine) => Loop.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { Loop.StopCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Loop.StopCoroutine(this, routine); }
        public void StopAllCoroutines() { Loop.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Loop.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Loop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Loop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Loop.CancelInvoke(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    /// <summary>Resumes after that many seconds of game time (Time.time), never in the same frame.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Resumes at the end of the frame, after LateUpdate.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A yield value that waits while keepWaiting is true (WWW is one).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    /// <summary>A load running in the background; yielding it waits until isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone => true;
        public virtual float progress => isDone ? 1f : 0f;
    }

    /// <summary>A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal readonly System.Collections.Generic.Stack<IEnumerator> m_stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object m_wait;
        internal float m_waitUntil;
        internal int m_waitFrame;
        internal bool m_waitInEndPhase, m_done;
    }
}
