using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace LORBEREL.Common.Utility
{
   /// <summary>
   /// Helper object extensions
   /// </summary>
    public static class ObjectCloner
    {
       /// <summary>
       /// Makes a deep copy of a serializable object.
       /// </summary>
       /// <typeparam name="T">the type to clone</typeparam>
       /// <param name="original">the object to clone</param>
    public static T DeepClone<T>(this T original)
    {
       if (!typeof(T).IsSerializable)
       {
          throw new ArgumentException("The type you want to clone must be serializable.", "original");
       }

       if (ReferenceEquals(original, null))
       {
          return default(T);
       }

       var formatter = new BinaryFormatter();
       using (Stream stream = new MemoryStream())
       {
          formatter.Serialize(stream, original);
          stream.Seek(0, SeekOrigin.Begin);
          T result = (T)formatter.Deserialize(stream);
          return result;
       }
    }
}
}
