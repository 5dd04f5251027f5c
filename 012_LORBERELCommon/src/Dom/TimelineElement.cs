using System;

namespace LORBEREL.Common.Dom
{
    /// <summary>
    /// Representation of a base timeline element
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Title = {Title}")]
    public abstract class TimelineElement : IDependencyElement
    {
        /// <summary>
        /// Id of the timeline element
        /// </summary>
        public Guid Id { get; set; }

        public string ImportId { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsImported
        {
            get { return !string.IsNullOrEmpty(ImportId); }
        }

        /// <summary>
        /// Title of the timeline element
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Note attached to the timeline element
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Clears the IsChanged state of the element
        /// </summary>
        public void AcceptChanges()
        {
            IsChanged = false;
        }

        /// <summary>
        /// Denotes that this element has been changed and thus needs re-rendering (as a shape).
        /// </summary>
        public bool IsChanged
        {
            get; private set;
        }

        /// <summary>
        /// Denotes that this element is new and thus needs rendering (as a shape).
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// Hyperlink object.
        /// </summary>
        public Hyperlink Hyperlink { get; set; } = new Hyperlink { Address = string.Empty, SubAddress = string.Empty };
    }
}
