using System;
using System.Xml.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// Common brush base class.
    /// </summary>
    [Serializable]
    public abstract class Brush
    {}
}
