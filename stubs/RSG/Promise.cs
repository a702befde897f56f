// Stand-in for the RSG C-Sharp-Promise library: a generic promise with Resolve/Reject, Then, All and Done.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace RSG
{
    public interface IPromise<T>
    {
        /// <summary>
        /// Runs the action with the value; the returned promise resolves with the same value
        /// after it, or is rejected if this promise is or the action throws.
        /// </summary>
        IPromise<T> Then(Action<T> onResolved);

        /// <summary>
        /// Ends a chain: a rejection reaching it is thrown.
        /// </summary>
        void Done();

        internal void Subscribe(Action<T> onResolved, Action<Exception> onRejected);
    }

    public class Promise<T> : IPromise<T>
    {
        private bool m_settled;
        private T m_value;
        private Exception m_error;
        private List<Action> m_waiting = new List<Action>();

        public void Resolve(T value)
        {
            Settle(value, null);
        }

        public void Reject(Exception error)
        {
            Settle(default(T), error);
        }

        private void Settle(T value, Exception error)
        {
            if (m_settled)
                throw new InvalidOperationException("promise already settled");
            m_settled = true;
            m_value = value;
            m_error = error;
            List<Action> waiting = m_waiting;
            m_waiting = null;
            foreach (Action a in waiting)
                a();
        }

        void IPromise<T>.Subscribe(Action<T> onResolved, Action<Exception> onRejected)
        {
            Subscribe(onResolved, onRejected);
        }

        private void Subscribe(Action<T> onResolved, Action<Exception> onRejected)
        {
            Action run = () =>
            {
                if (m_error == null)
                    onResolved(m_value);
                else
                    onRejected(m_error);
            };
            if (m_settled)
                run();
            else
                m_waiting.Add(run);
        }

        public IPromise<T> Then(Action<T> onResolved)
        {
            Promise<T> next = new Promise<T>();
            Subscribe(v =>
            {
                try
                {
                    onResolved(v);
                }
                catch (Exception e)
                {
                    next.Reject(e);
                    return;
                }
                next.Resolve(v);
            }, next.Reject);
            return next;
        }

        public void Done()
        {
            Subscribe(v => { }, e => ExceptionDispatchInfo.Capture(e).Throw());
        }

        /// <summary>
        /// Resolves with every value, in order, once all have resolved; rejects at the first
        /// rejection.
        /// </summary>
        public static IPromise<IEnumerable<T>> All(IEnumerable<IPromise<T>> promises)
        {
            List<IPromise<T>> list = new List<IPromise<T>>(promises);
            Promise<IEnumerable<T>> all = new Promise<IEnumerable<T>>();
            T[] values = new T[list.Count];
            int left = list.Count;
            if (left == 0)
                all.Resolve(values);
            for (int i = 0; i < list.Count; ++i)
            {
                int index = i;
                list[i].Subscribe(v =>
                {
                    values[index] = v;
                    if (--left == 0)
                        all.Resolve(values);
                }, e =>
                {
                    if (left > 0)
                    {
                        left = -1;
                        all.Reject(e);
                    }
                });
            }
            return all;
        }
    }
}
