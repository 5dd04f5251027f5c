/*
 * Reads raw auto-accept settings as a key-to-object dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Contracts.AutoAcceptChanges
{
    public interface IAutoAcceptChangesDataReader
    {
        Dictionary<string, object> Read();
    }
}
