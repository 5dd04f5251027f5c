namespace Brabetro.Extensions.System
{
    /// <summary>A strongly typed clone.</summary>
    public interface ICloneable<out T>
    {
        T Clone();
    }
}
