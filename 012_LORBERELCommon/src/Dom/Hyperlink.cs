using System;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// This class represents a hyperlink.
    /// </summary>
    [Serializable]
    public class Hyperlink
    {
        /// <summary>
        /// URI to an external document or a website.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Anchor identification.
        /// </summary>
        public string SubAddress { get; set; }
    }
}
