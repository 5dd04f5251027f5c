using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace LORBEREL.Common
{
	/// <summary>
	/// Defines properties/action, that can be used by all observable objects.
	/// </summary>
	[Serializable]
	public abstract class ObservableObject : INotifyPropertyChanged, IChangeTracking
	{
		protected ObservableObject()
		{
			IsNew = true;
		}

		protected ObservableObject(ObservableObject observableObject)
		{
			IsChanged = observableObject.IsChanged;
			IsNew = observableObject.IsNew;
		}

		/// <summary>
		/// Determines whether an observable object is newly created.
		/// </summary>
		[IgnoreDataMember]
		public bool IsNew { get; set; }

		/// <summary>
		/// Marks an observable object as not newly created one.
		/// </summary>
		public virtual void MarkOld()
		{ IsNew = false; }

		/// <summary>
		/// Marks an observable object as it was accepted all changes made on it.
		/// </summary>
		public void AcceptChanges()
		{
			IsChanged = false;
		}

		/// <summary>
		/// Determines whether an observable object is changed.
		/// </summary>
	    [IgnoreDataMember]
		public bool IsChanged { get; private set; }

		#region INotifyPropertyChanged implementation

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises the property changed event on inherited types, with the property name and the old/new values.
		/// </summary>
		/// <param name="propertyName">The property name that changed.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		protected virtual void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new ExtendedPropertyChangedEventArgs(propertyName, oldValue, newValue));
        }

		/// <summary>
		/// Raises the property changed event on inherited types, with the property expression.
		/// </summary>
		/// <typeparam name="TProperty">The type of the property expression.</typeparam>
		/// <param name="propertyExpression">The expression of the property that changed.</param>
		protected virtual void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyExpression)
		{
			var propertyName = this.GetPropertyName(propertyExpression);
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Raises the property changed event on inherited types, with the property expression and the old/new values.
		/// </summary>
		/// <typeparam name="TProperty">The type of the property expression.</typeparam>
		/// <param name="propertyExpression">The expression of the property that changed.</param>
		/// <param name="oldValue">The old property value.</param>
		/// <param name="newValue">The new property value.</param>
		protected virtual void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> propertyExpression,
			object oldValue, object newValue)
		{
			var propertyName = this.GetPropertyName(propertyExpression);
			OnPropertyChanged(propertyName, oldValue, newValue);
		}

		/// <summary>
		/// Gets a property name using an expression tree.
		/// </summary>
		/// <typeparam name="TProperty">The type of the property expression.</typeparam>
		/// <param name="propertyExpression">The expression of the property.</param>
		/// <returns>A string with the property name.</returns>
		protected string GetPropertyName<TProperty>(Expression<Func<TProperty>> propertyExpression)
		{
			if (propertyExpression == null)
				throw new ArgumentNullException("propertyExpression");

			var memberExpression = propertyExpression.Body as System.Linq.Expressions.MemberExpression;
			if (memberExpression == null)
				throw new ArgumentException("Invalid argument", "propertyExpression");

			var propertyInfo = memberExpression.Member as System.Reflection.PropertyInfo;
			if (propertyInfo == null)
				throw new ArgumentException("Argument is not a property", "propertyExpression");

			return propertyInfo.Name;
		}

		/// <summary>
		/// Sets an an observable property with notification to property cahnged event handler.
		/// </summary>
		/// <typeparam name="T">The type of the property.</typeparam>
		/// <param name="oldValue">Old value.</param>
		/// <param name="newValue">New value.</param>
		/// <param name="propertyexExpression">Property expression to raise property changed event with.</param>
		/// <returns><value>true</value> if the value was changed; otherwise, <value>false</value>.</returns>
		protected bool SetObservableProperty<T>(ref T oldValue, T newValue, Expression<Func<T>> propertyexExpression)
		{
			if (!EqualityComparer<T>.Default.Equals(oldValue, newValue))
			{
				var previousValue = oldValue;
				oldValue = newValue;

				IsChanged = true;
				OnPropertyChanged(propertyexExpression, previousValue, newValue); //IsChanged = true must be before OnPropertyChanged

				TryRemoveChildPropertyChangedHandler(ref previousValue);
				TryAddChildPropertyChangedHandler(ref newValue);

				return true;
			}
			return false;
		}

        private void TryRemoveChildPropertyChangedHandler<T>(ref T value)
        {
            var childObject = value as INotifyPropertyChanged;
			if (childObject != null)
                childObject.PropertyChanged -= HandleChildPropertyChanged;
		}

        private void TryAddChildPropertyChangedHandler<T>(ref T value)
        {
            var childObject = value as INotifyPropertyChanged;
            if (childObject != null)
                childObject.PropertyChanged += HandleChildPropertyChanged;
        }

        /// <summary>
        /// Sets an an observable property with notification to property cahnged event handler.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        /// <param name="propertyexExpression">Property expression to raise property changed event with.</param>
        /// <returns><value>true</value> if the value was changed; otherwise, <value>false</value>.</returns>
        protected bool SetObservableProperty<T>(ref T? oldValue, T? newValue, Expression<Func<T?>> propertyexExpression) where T : struct
		{
			if ((oldValue.HasValue != newValue.HasValue) || (oldValue.HasValue && newValue.HasValue && !EqualityComparer<T>.Default.Equals(oldValue.Value, newValue.Value)))
			{
				var previousValue = oldValue;
				oldValue = newValue;

				IsChanged = true;

				OnPropertyChanged(propertyexExpression, previousValue, newValue);
				return true;
			}
			return false;
		}
        #endregion


        private void HandleChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

    }
}
