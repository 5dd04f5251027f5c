/*
 * Exposes named file entries as a read-only string-to-string map.
 */
using System.Collections.Generic;

namespace Zenmerio.Framework.Contracts
{
	public interface IAppConfig
	{
		IReadOnlyDictionary<string, string> Files { get; }
	}
}
