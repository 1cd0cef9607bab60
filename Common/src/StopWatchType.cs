namespace Common
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Threading;

    /// <summary>
    /// Times calls by id: Start hands out a new id with a running stopwatch, Stop ends it and
    /// returns the time elapsed. Safe to use from several threads at once.
    /// </summary>
    public static class StopWatchType
    {
        private static int _lastID;

        private static readonly ConcurrentDictionary<int, Stopwatch> _stopWatches = new ConcurrentDictionary<int, Stopwatch>();

        public static int Start()
        {
            int id = Interlocked.Increment(ref _lastID);
            _stopWatches[id] = Stopwatch.StartNew();
            return id;
        }

        /// <summary>
        /// An id that was never started, or was already stopped, gives TimeSpan.Zero.
        /// </summary>
        public static TimeSpan Stop(int id)
        {
            Stopwatch stopWatch;
            if (!_stopWatches.TryRemove(id, out stopWatch))
            {
                return TimeSpan.Zero;
            }
            stopWatch.Stop();
            return stopWatch.Elapsed;
        }
    }
}
