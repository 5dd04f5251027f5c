/*
 * Returns the directory containing an assembly's file by taking the directory part of the path
 * from AssemblyLocalPath.
 */
using System.Reflection;
using System.IO;

namespace Foundation
{
    public class AssemblyLocalFolder
    {
        public static string Get(Assembly assembly)
        {
            return Path.GetDirectoryName(AssemblyLocalPath.Get(assembly));
        }
    }
}
