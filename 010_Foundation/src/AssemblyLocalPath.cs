/*
 * Converts an assembly's code base URI into a local file path.
 */
using System;
using System.Reflection;

namespace Foundation
{
    public class AssemblyLocalPath
    {
        public static string Get(Assembly assembly)
        {
            // CodeBase is a URI string, so LocalPath drops the scheme and unescapes it.
            var uri = new Uri(assembly.CodeBase);
            return uri.LocalPath;
        }
    }
}
