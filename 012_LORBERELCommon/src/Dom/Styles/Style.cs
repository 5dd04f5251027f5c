using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace LORBEREL.Common.Dom.Styles
{
    /// <summary>
    /// base style object.  Contains default logic for implementing getting/setting of properties and inheritance between styles
    /// </summary>
    [Serializable]
    public  abstract class Style : IDisposable
    {
        private readonly Dictionary<string, object> _propertyBackingStore;

        [NonSerialized]
        private ReaderWriterLockSlim _slimLock;

        /// <summary>
        /// Indicates when the style has been disposed
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// applys a style to the current style
        /// </summary>
        /// <param name="style"></param>
        public abstract void ApplyStyle(Style style);

        /// <summary>
        /// applys a style to the current style
        /// </summary>
        /// <param name="style"></param>
        public abstract void ApplyNonFontOrColorStyle(Style style);

        /// <summary>
        /// applys a style to the current style
        /// </summary>
        /// <param name="style"></param>
        public abstract void ApplyFontOrColorStyle(Style style);

        /// <summary>
        /// Allows to apply a style partially, using a dictionnary of options defining properties that should be preserved + a base style to complete with.
        /// </summary>
        /// <param name="style"></param>
        /// <param name="options"></param>
        public abstract void PartialApplyStyle(Style style, PreserveFormattingOnApplyStyleOptions options);

        /// <summary>
        /// Initializes a new instance of the <see cref="Style"/> class.
        /// </summary>
        /// <param name="parentStyle">The parent style.</param>
        protected Style(Style parentStyle) : this()
		{
			ParentStyle = parentStyle;
		}

		/// <summary>
		/// default constructor
		/// </summary>
		protected Style()
		{
			_propertyBackingStore = new();
            _slimLock = new ReaderWriterLockSlim();
		}

        [OnDeserializing]
        private void OnDeserializingMethod(StreamingContext context)
        {
            _slimLock = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// the parent style, if any, for style level inheritance
        /// </summary>
        public Style ParentStyle
        {
            get => _parentStyle;
            set
            {
                if (value == _parentStyle) return;
                _parentStyle = value;
                ClearEqualParentPropertiesFromBackingStore();
            }
        }

        /// <summary>
        /// clears any duplicate values between the parent style and this style
        /// this allows for inheritance between the two styles and their properties
        /// </summary>
        public void RefreshParentProperties()
        {
            ClearEqualParentPropertiesFromBackingStore();
            foreach (var pair in _propertyBackingStore)
            {
                if (_propertyBackingStore.TryGetValue(pair.Key, out object backingStoreItem)
                    && backingStoreItem != null
                    && typeof(Style).IsAssignableFrom(backingStoreItem.GetType())
                    )
                {
                    ((Style)backingStoreItem).RefreshParentProperties();
                }
            }
        }

        private void ClearEqualParentPropertiesFromBackingStore()
        {
            if (_parentStyle == null) return;
            foreach (var pair in _parentStyle._propertyBackingStore)
            {
                if (_propertyBackingStore.TryGetValue(pair.Key, out object value))
                {
                    var valueTypeHasDefaultValue = value != null && value.GetType().IsValueType;
                    if ((value != null || valueTypeHasDefaultValue) && !typeof(Style).IsAssignableFrom(value.GetType()) && value.Equals(pair.Value))
                    {
                        _propertyBackingStore.Remove(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the given property with propertyName
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected T GetPropertyValue<T>([CallerMemberName] string propertyName = null)
        {
            _slimLock.EnterReadLock();
            bool hasKeyInCurrentPropertyBackingStore = _propertyBackingStore.TryGetValue(propertyName, out object value);
            _slimLock.ExitReadLock();
            if (hasKeyInCurrentPropertyBackingStore)
            {
                return (T)value;
            }
            if (ParentStyle != null)
            {
                ParentStyle._slimLock.EnterReadLock();
                bool hasKeyInParentPropertyBackingStore = ParentStyle._propertyBackingStore.TryGetValue(propertyName, out value);
                ParentStyle._slimLock.ExitReadLock();
                if (hasKeyInParentPropertyBackingStore)
                {
                    return (T)value;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Sets the value of the given property with propertyName to newValue
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="newValue"></param>
        /// <param name="propertyName"></param>
        protected virtual void SetProperty<T>(T newValue, [CallerMemberName] string propertyName = null)
        {
            if (RemoveSamePropertyIfInParent(newValue, propertyName))
            {
                return;
            }

            _slimLock.EnterWriteLock();
            _propertyBackingStore[propertyName] = newValue;
            _slimLock.ExitWriteLock();
        }

        private bool RemoveSamePropertyIfInParent<T>(T value, string propertyName)
        {
            if (ParentStyle != null)
            {
                ParentStyle._slimLock.EnterReadLock();
                try
                {
                    if (ParentStyle._propertyBackingStore.TryGetValue(propertyName, out object propertyValue))
                    {
                        if (value != null || (typeof(T).IsValueType))
                        {
                            if (value.Equals(propertyValue))
                            {
                                _slimLock.EnterWriteLock();
                                try
                                {
                                    if (_propertyBackingStore.ContainsKey(propertyName))
                                    {
                                        _propertyBackingStore.Remove(propertyName);
                                    }
                                    return true;
                                }
                                finally
                                {
                                    _slimLock.ExitWriteLock();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    ParentStyle._slimLock.ExitReadLock();
                }
            }
            return false;
        }

        private Style _parentStyle;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                if (_slimLock != null)
                {
                    _slimLock.Dispose();
                }
            }

            ParentStyle = null;

            _disposed = true;
        }
    }
}
