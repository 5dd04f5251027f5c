/*
 * Wraps one value so that every read and write takes a lock on a caller-supplied object, which
 * several wrappers may share. Each get and each set is locked separately, so a read followed by a
 * write is not one atomic step.
 */
namespace Foundation
{
    public sealed class Synchronized<T>
    {
        private T _value;
        private readonly object _lock;

        public Synchronized(object @lock)
        {
            _lock = @lock;
        }

        public T Value
        {
            get
            {
                lock (_lock)
                {
                    return _value;
                }
            }
            set
            {
                lock (_lock)
                {
                    _value = value;
                }
            }
        }

        public static implicit operator T(Synchronized<T> synchronized)
        {
            return synchronized.Value;
        }
    }
}
