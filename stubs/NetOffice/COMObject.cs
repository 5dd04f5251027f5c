// Stand-in for NetOffice's core (NetOffice.COMObject and its exceptions): PowerPoint is a host program that is not
// rebuilt. Each wrapper of the stand-in object model derives from COMObject; Dispose releases nothing, since the
// objects are plain in-memory objects.
using System;
using System.Runtime.InteropServices;

namespace NetOffice
{
    public class COMObject : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}

namespace NetOffice.Exceptions
{
    /// <summary>Raised when reading a property of the host fails.</summary>
    public class PropertyGetCOMException : COMException
    {
        public PropertyGetCOMException(string message) : base(message)
        {
        }
    }
}
