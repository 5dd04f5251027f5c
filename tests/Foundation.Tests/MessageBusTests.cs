using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Foundation.Tests
{
    public class MessageBusTests
    {
        public class Ping { public int N; }
        public class Pong { }

        public sealed class Subscriber
        {
            public readonly List<string> Received;
            public Subscriber(List<string> received) { Received = received; }
            public void OnPing(Ping ping) => Received.Add("ping " + ping.N);
            public void OnPong() => Received.Add("pong");
        }

        [Fact]
        public void SendReachesTheRegisteredHandlersOfThatMessageTypeOnly()
        {
            var bus = new TestBus();
            var subscriber = new Subscriber(new List<string>());
            bus.Register<Ping>(subscriber, subscriber.OnPing);
            bus.Register<Pong>(subscriber, subscriber.OnPong);

            bus.Send(new Ping { N = 1 });
            bus.Send(new Pong());
            bus.Send("nobody listens");

            Assert.Equal(new[] { "ping 1", "pong" }, subscriber.Received);
        }

        [Fact]
        public void UnregisterRemovesOneMessageTypeOrAll()
        {
            var bus = new TestBus();
            var subscriber = new Subscriber(new List<string>());
            var other = new Subscriber(new List<string>());
            bus.Register<Ping>(subscriber, subscriber.OnPing);
            bus.Register<Pong>(subscriber, subscriber.OnPong);
            bus.Register<Ping>(other, other.OnPing);

            bus.Unregister<Ping>(subscriber);
            bus.Send(new Ping { N = 2 });
            bus.Send(new Pong());
            bus.Unregister(subscriber);
            bus.Send(new Pong());
            bus.Send(new Ping { N = 3 });

            Assert.Equal(new[] { "pong" }, subscriber.Received);
            Assert.Equal(new[] { "ping 2", "ping 3" }, other.Received);
        }

        [Fact]
        public void ASubscriberNobodyHoldsIsCollectedAndNoLongerCalled()
        {
            var bus = new TestBus();
            var received = new List<string>();
            var reference = RegisterOnOtherThread(bus, received);

            for (var i = 0; i < 5 && reference.IsAlive; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            bus.Send(new Ping { N = 4 });

            Assert.False(reference.IsAlive);
            Assert.Empty(received);
        }

        private static WeakReference RegisterOnOtherThread(TestBus bus, List<string> received)
        {
            WeakReference reference = null;
            var thread = new Thread(() =>
            {
                var subscriber = new Subscriber(received);
                bus.Register<Ping>(subscriber, subscriber.OnPing);
                reference = new WeakReference(subscriber);
            });
            thread.Start();
            thread.Join();
            return reference;
        }
    }
}
