/*
 * Property-change event data that carries the old and new values as objects, alongside the
 * property name passed to the base class.
 */
using System.ComponentModel;

namespace LORBEREL.Common
{
	public class ExtendedPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		public ExtendedPropertyChangedEventArgs(string propertyName, object oldValue, object newValue) : base(propertyName)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; set; }

		public object NewValue { get; set; }
	}
}
