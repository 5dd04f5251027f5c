/*
 * Read-only configuration: default values by key and file entries by key.
 */
using System.Collections.Generic;

namespace Foundation
{
    public interface IAppConfig
    {
        IReadOnlyDictionary<string, object> Defaults { get; }
        IReadOnlyDictionary<string, string> Files { get; }
    }
}
