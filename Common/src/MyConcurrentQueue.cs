namespace Common
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    
    /// <summary>
    /// Extended Concurrent Queue class with Clear method.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// Clear Method will quickly clear the Queue by iterating the number of items in the Queue (TryDequeue with each iteration).
    public class MyConcurrentQueue<T>: ConcurrentQueue<T>
    {
        public MyConcurrentQueue()
        {
        }

        public void Clear()
        {
            if (this.IsEmpty)
            {
                return;
            }

            T t;
            // Count is taken once, so items enqueued during the loop may remain and concurrent
            // removals leave some dequeues failing without harm.
            int n = this.Count;
            for (int ii = 0; ii < n; ++ii)
                this.TryDequeue(out t);
        }

        public void Add(T t)
        {
            this.Enqueue(t);
        }
    }
}
