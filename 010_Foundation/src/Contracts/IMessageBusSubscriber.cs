/*
 * Receives a message of any type through the generic Notify method.
 */
namespace Foundation.Contracts
{
    public interface IMessageBusSubscriber
    {
        void Notify<TMessage>(TMessage message);
    }
}
