namespace LORBEREL.Core
{
    /// <summary>
    /// Remembers the state of an object and tells whether it has changed since.
    /// </summary>
    public interface IChangeDetection<T>
    {
        void Init(T obj);

        bool HasChanged(T obj);
    }
}
