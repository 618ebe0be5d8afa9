// Stands in for the Windows Phone 8 runtime: the app's one dispatcher, whose queue the host runs.
using System.Collections.Generic;
using System.Threading;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();
        private bool woken;

        /// <summary>
        /// Queues the work from any thread; the host runs it in order.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
            {
                queue.Enqueue(a);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Runs the queue in passes until it is empty: each pass runs the work queued before it
        /// began, then calls afterPass.
        /// </summary>
        internal void Run(Action afterPass)
        {
            while (true)
            {
                int pass;
                lock (queue)
                    pass = queue.Count;
                if (pass == 0)
                    return;
                for (int i = 0; i < pass; i++)
                {
                    Action next;
                    lock (queue)
                        next = queue.Dequeue();
                    next();
                }
                afterPass?.Invoke();
            }
        }

        /// <summary>
        /// Waits until work is queued or Wake is called; false when the time ran out first.
        /// </summary>
        internal bool Wait(int millisecondsTimeout)
        {
            lock (queue)
            {
                while (queue.Count == 0 && !woken)
                    if (!Monitor.Wait(queue, millisecondsTimeout))
                        return false;
                woken = false;
                return true;
            }
        }

        internal void Wake()
        {
            lock (queue)
            {
                woken = true;
                Monitor.PulseAll(queue);
            }
        }

        internal void Clear()
        {
            lock (queue)
                queue.Clear();
        }
    }
}
