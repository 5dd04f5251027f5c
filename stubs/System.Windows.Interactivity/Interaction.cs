// Stand-in for System.Windows.Interactivity: Behavior<T> and the Interaction.Behaviors attached
// collection that attaches each behaviour to the element it is declared on.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _associatedType;

        protected Behavior(Type associatedType) { _associatedType = associatedType; }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException($"{GetType().Name} can only be attached to {_associatedType.Name}");
            }
            AssociatedObjectBase = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    public sealed class BehaviorCollection : ObservableCollection<Behavior>
    {
        private readonly DependencyObject _owner;

        internal BehaviorCollection(DependencyObject owner) { _owner = owner; }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (Behavior b in e.OldItems) b.Detach();
            if (e.NewItems != null) foreach (Behavior b in e.NewItems) b.Attach(_owner);
            base.OnCollectionChanged(e);
        }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
