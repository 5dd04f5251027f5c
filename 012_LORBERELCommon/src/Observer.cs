/*
 * Runs a per-property callback whenever one observed object raises PropertyChanged for that
 * property. It subscribes through the WPF weak event manager, so the observed object holds no
 * strong reference that keeps this observer alive. Actions are stored in a dictionary keyed by
 * property name, one per name. Registering adds a weak listener for that name, and unregistering
 * removes it. ReceiveWeakEvent reads the name from the event arguments and invokes the matching
 * action with the sender. Dispose removes the remaining listeners and clears the dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace LORBEREL.Common
{
    /// <summary>
    /// Incapsulates WPF functionality of INotifyPropertyChanged.
    /// In <value>helper.Register</value> Property specific Action are provided. 
    /// Action are calles accordingly to observable class property change event.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Observer<T> : IWeakEventListener, IDisposable where T : class, INotifyPropertyChanged
    {
        private readonly T _observable;
        private bool _disposed;

        /// <summary>
        /// The default string comparer is ordinal and case-sensitive, so a registered name must
        /// match the raised PropertyChanged name exactly.
        /// </summary>
        private readonly Dictionary<string, Action<T>> _registeredActions = new Dictionary<string, Action<T>>();

        public Observer(T observable)
        {
            _observable = observable;
        }

        /// <summary>
        /// The expression must be a plain member access such as x =&gt; x.Name, or
        /// Nameof&lt;T&gt;.Property throws ArgumentException. For x =&gt; x.A.B only the last name,
        /// B, is registered.
        /// </summary>
        public bool RegisterHandler<TProp>(Expression<Func<T, TProp>> expression, Action<T> action)
        {
            string propertyName = Nameof<T>.Property(expression);

            return RegisterHandler(propertyName, action);
        }

        public bool UnregisterHandler<TProp>(Expression<Func<T, TProp>> expression)
        {
            string propertyName = Nameof<T>.Property(expression);

            return UnregisterHandler(propertyName);
        }

        public bool RegisterHandler(string propertyName, Action<T> action)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException("propertyName");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // A second registration for the same name is refused with false rather than replacing
            // the first action, so changing an action requires UnregisterHandler first.
            if (_registeredActions.ContainsKey(propertyName))
            {
                return false;
            }

            PropertyChangedEventManager.AddListener(_observable, this, propertyName);
            _registeredActions.Add(propertyName, action);
            return true;
        }

        public bool UnregisterHandler(string propertyName)
        {
            if (string.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException("propertyName");
            }

            if (!_registeredActions.ContainsKey(propertyName))
            {
                return false;
            }

            PropertyChangedEventManager.RemoveListener(_observable, this, propertyName);
            _registeredActions.Remove(propertyName);
            return true;
        }

        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            PropertyChangedEventArgs property = e as PropertyChangedEventArgs;
            // Returning false tells the weak event manager that this listener did not handle the
            // event, for example when the property name was never registered.
            if (property != null && _registeredActions.ContainsKey(property.PropertyName))
            {
                _registeredActions[property.PropertyName].Invoke((T)sender);
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                if ((_observable != null) && _registeredActions != null && _registeredActions.Count > 0)
                {
                    //All action subscriptions must be removed.
                    //WPF does not provide ability to remove all subscriptions at once.
                    foreach (string propertyName in _registeredActions.Keys)
                    {
                        PropertyChangedEventManager.RemoveListener(_observable, this, propertyName);
                    }

                    _registeredActions.Clear();
                }
            }

            _disposed = true;
        }
    }
}
