/*
 * Reads and writes session values through a string-keyed indexer that holds any object.
 */
namespace Foundation.Contracts.Session;

public interface ISessionAdapter
{
    object this[string key] { get; set; }
}
