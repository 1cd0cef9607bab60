/*
 * Checks that EventBus<T>.Instance passes a sent message and its sender to a handler added to
 * MessageHandler, and that a message sent after the handler is removed no longer reaches it.
 */
using Xunit;

namespace Common.Tests
{
    public class EventBusTests
    {
        [Fact]
        public void SendMessage_ReachesSubscribedHandlersOnly()
        {
            object sender = new object();
            string received = null;
            // The handler records "wrong sender" when s is not the object given to SendMessage, so
            // the final assertion also proves the sender is passed through.
            System.EventHandler<EventBusEventArgs<CurrencyChangedEventObj>> handler = (s, e) => received = (s == sender) ? e.Message.Currency : "wrong sender";
            EventBus<CurrencyChangedEventObj>.Instance.MessageHandler += handler;
            EventBus<CurrencyChangedEventObj>.Instance.SendMessage(sender, new CurrencyChangedEventObj("EUR"));
            EventBus<CurrencyChangedEventObj>.Instance.MessageHandler -= handler;
            // If this message still arrived, received would become "USD" and the assertion would
            // fail.
            EventBus<CurrencyChangedEventObj>.Instance.SendMessage(sender, new CurrencyChangedEventObj("USD"));
            Assert.Equal("EUR", received);
        }
    }
}
