/*
 * Message-bus contract: register per-type handlers, with or without the payload, send messages,
 * and unregister a subscriber wholly or for one message type.
 */
using System;

namespace Foundation.Contracts
{
    public interface IMessageBusWeakReferences
    {
        void Register<TMessage>(object subscriber, Action<TMessage> action);

        void Register<TMessage>(object subscriber, Action action);

        void Send<TMessage>(TMessage message);

        void Unregister(object subscriber);

        void Unregister<TMessage>(object subscriber);
    }
}
