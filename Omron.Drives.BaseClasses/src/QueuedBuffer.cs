/*
 * Hands items between threads through a queue guarded by a lock on that queue. Monitor wait and
 * pulse let the consumer block while the queue is empty and the producer block while it is full.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;

namespace Omron.Drives.BaseClasses
{
    /// <summary>
    /// This implements a simple queue based buffer
    /// </summary>
    public class QueuedBuffer<T>
    {
        #region Variables

        private readonly int max;

        private readonly Queue<T> buffer = new Queue<T>();

        #endregion

        #region ctor

        public QueuedBuffer(int max)
        {
            this.max = max;
        }

        #endregion

        #region Methods

        public T[] PopAllItems(TimeSpan timeout)
        {
            lock (buffer)
            {
                List<T> popped = new List<T>();
                // The wait happens once and for at most the timeout, so the result can still be an
                // empty array.
                if (buffer.Count == 0)
                {
                    //wait for data to be posted
                    Monitor.Wait(buffer, timeout);
                }

                while(buffer.Count > 0)
                {
                    popped.Add(buffer.Dequeue());
                }
                // Wakes a producer blocked in Push at the max count.
                Monitor.Pulse(buffer);
                return popped.ToArray();
            }
        }

        public void Push(T item)
        {
            lock (buffer)
            {
                buffer.Enqueue(item);
                Monitor.Pulse(buffer);
                // Blocks the producer until a consumer pulses. Because the check is for equality,
                // a max of zero or less never blocks.
                if (buffer.Count == max)
                {
                    Monitor.Wait(buffer);
                }
            }
        }

        public void Clear()
        {
            lock (buffer)
            {
                buffer.Clear();
            }
        }
        #endregion

    }
}
