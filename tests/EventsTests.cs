/*
 * Checks that publishing a drawing event hands the payload to every subscription, once per
 * subscription, so the same handler subscribed twice receives it twice.
 */
using System.Collections.Generic;
using Xunit;

namespace DataTypes.Tests
{
    public class EventsTests
    {
        [Fact]
        public void DrawBitmatHandsThePayloadToEachSubscriber()
        {
            var drawEvent = new Events.prismEvent.DrawBitmat();
            var received = new List<Events.ImageShowPayload>();
            drawEvent.Subscribe(received.Add);
            drawEvent.Subscribe(received.Add);

            var payload = new Events.ImageShowPayload(this, null);
            drawEvent.Publish(payload);

            Assert.Equal(new[] { payload, payload }, received);
        }
    }
}
