/*
 * Checks that Clear removes every item added to MyConcurrentQueue, leaving IsEmpty true.
 */
using Xunit;

namespace Common.Tests
{
    public class MyConcurrentQueueTests
    {
        [Fact]
        public void Clear_EmptiesTheQueue()
        {
            MyConcurrentQueue<int> queue = new MyConcurrentQueue<int>();
            queue.Add(1);
            queue.Add(2);
            queue.Clear();
            Assert.True(queue.IsEmpty);
        }
    }
}
