/*
 * Delivers messages by exact message type to subscribers that are held only through weak
 * references, so a subscriber that is never unregistered can still be collected. Register stores
 * an entry of subscriber reference plus handler MethodInfo under typeof(TMessage); Send copies
 * that type's entries and invokes each one that is still alive by reflection; Unregister marks
 * matching entries by nulling their reference. Every public call ends in Cleanup, which removes
 * dead or marked entries and then drops message types left with none, so the dictionary is the
 * only shared state and it shrinks on its own.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation.Contracts;

namespace Foundation.MvvmUtils
{
    /// <summary>
    /// Uses waek references (so the GC will clean whatever is required) to allow listeners to subscribe to message types.
    /// 
    /// From there, sending is pretty easy: just pass in a message instance.
    /// </summary>
    public abstract class MessageBusWeakReferencesBase : IMessageBusWeakReferences
    {
        /// <summary>
        /// Maps the compile-time message type to its entries; an entry holds only a weak reference
        /// to the subscriber and a MethodInfo, so registering never keeps a subscriber alive.
        /// </summary>
        private readonly ConcurrentDictionary<Type, List<WeakActionReferenceBase>> _subscribersDictionary =
            new ConcurrentDictionary<Type, List<WeakActionReferenceBase>>();

        private readonly object _syncRoot = new object();

        protected MessageBusWeakReferencesBase()
        {
        }

        public void Register<TMessage>(object subscriber, Action<TMessage> action)
        {
            var messageType = typeof(TMessage);

            List<WeakActionReferenceBase> weakActionsList;
            // The list for a message type is created on its first registration; registering the
            // same subscriber and action twice adds two entries, and Send then calls the handler
            // twice.
            lock (_syncRoot)
            {
                if (!_subscribersDictionary.ContainsKey(messageType))
                {
                    weakActionsList = new List<WeakActionReferenceBase>();
                    _subscribersDictionary.TryAdd(messageType, weakActionsList);
                }
                else weakActionsList = _subscribersDictionary[messageType];


                WeakActionReferenceBase weakAction = new WeakActionReference<TMessage>(subscriber, action);
                weakActionsList.Add(weakAction);
            }

            // Cleanup runs after every public operation, so dead and marked entries are pruned by
            // ordinary traffic rather than on a schedule.
            Cleanup();
        }

        /// <summary>
        /// Overload for handlers that ignore the message: the entry is still keyed by TMessage, and
        /// ExecuteAction calls it with no arguments.
        /// </summary>
        public void Register<TMessage>(object subscriber, Action action)
        {
            var messageType = typeof(TMessage);

            List<WeakActionReferenceBase> weakActionsList;
            lock (_syncRoot)
            {
                if (!_subscribersDictionary.ContainsKey(messageType))
                {
                    weakActionsList = new List<WeakActionReferenceBase>();
                    _subscribersDictionary.TryAdd(messageType, weakActionsList);
                }
                else
                {
                    weakActionsList = _subscribersDictionary[messageType];
                }

                WeakActionReferenceBase weakAction = new WeakActionReference(subscriber, action);
                weakActionsList.Add(weakAction);
            }

            Cleanup();
        }

        public virtual void Send<TMessage>(TMessage message)
        {
            // Matching uses TMessage as inferred at the call site, not the runtime type of
            // message, and there is no base-type fan-out: a derived message sent through a
            // variable typed as its base reaches only subscribers of the base type.
            var messageType = typeof(TMessage);

            List<WeakActionReferenceBase> weakActionsList = null;

            lock (_syncRoot)
            {
                if (_subscribersDictionary.ContainsKey(messageType))
                    weakActionsList = _subscribersDictionary[messageType].Take(_subscribersDictionary[messageType].Count).ToList();
            }

            // If a handler throws, reflection surfaces it as a TargetInvocationException, delivery
            // to the remaining entries stops and the Cleanup below is skipped.
            if (weakActionsList != null)
                foreach (var weakAction in weakActionsList)
                    ExecuteAction(message, weakAction);

            Cleanup();
        }

        private void ExecuteAction<TMessage>(TMessage message, WeakActionReferenceBase weakActionReference)
        {
            // Entries built from an Action<TMessage> take the parameterized path and receive the
            // message; entries built from a plain Action receive nothing.
            if (weakActionReference is IExecuteActionWithParameter executeActionWithParameter)
                executeActionWithParameter.ExecuteAction(message);
            else if (weakActionReference is IExecuteAction executeAction)
                executeAction.ExecuteAction();
        }

        public void Unregister(object subscriber)
        {
            //make sure the subscriber is not null
            if (subscriber == null)
                return;

            // Scans every message type; matching is by reference identity against the weak target,
            // and entries whose subscriber is already gone fail IsAlive and are left for Cleanup.
            lock (_syncRoot)
            {
                foreach (Type actionType in _subscribersDictionary.Keys)
                {
                    //get the list of subscribers to this message type
                    List<WeakActionReferenceBase> weakActionsList = _subscribersDictionary[actionType];

                    //loop through all the subscribers in this message type and
                    //marked the ones that match this subscriber instance for deletion
                    foreach (WeakActionReferenceBase weakActionsReference in weakActionsList)
                    {
                        if ((weakActionsReference != null) && weakActionsReference.IsAlive &&
                            (subscriber == weakActionsReference.Reference.Target))
                        {
                            weakActionsReference.MarkForDeletion();
                        }
                    }
                }
            }

            Cleanup();
        }

        /// <summary>
        /// Removes only the subscriber's entries for TMessage, leaving its subscriptions to other
        /// message types active.
        /// </summary>
        public void Unregister<TMessage>(object subscriber)
        {
            //make sure the subscriber is not null and that we at least have one
            //message registered on the list
            if (subscriber == null || _subscribersDictionary.Count == 0)
                return;

            //create message type instance for future use
            var messageType = typeof(TMessage);

            lock (_syncRoot)
            {
                //make sure we already have that message type registered
                if (!_subscribersDictionary.ContainsKey(messageType))
                    return;

                //get the list of subscribers based on the desired message type
                List<WeakActionReferenceBase> weakActionsList = _subscribersDictionary[messageType];

                //loop through all the subscribers in this message type and
                //marked the ones that match this subscriber instance for deletion
                foreach (WeakActionReferenceBase weakActionsReference in weakActionsList)
                {
                    if ((weakActionsReference != null) && weakActionsReference.IsAlive &&
                        (subscriber == weakActionsReference.Reference.Target))
                    {
                        weakActionsReference.MarkForDeletion();
                    }
                }
            }

            Cleanup();
        }

        /// <summary>
        ///  This is a maintenance function, it will clean up subscribers with
        /// weak references that have been marked for deletion by the GC
        /// </summary>
        private void Cleanup()
        {
            //if we don't have anything to work there, skip this step
            if (_subscribersDictionary.Count == 0)
                return;

            //create a list to keep track of the message types that we'll be removing from our subscribers dictionary if
            //they no longer have subscribers
            lock (_syncRoot)
            {
                List<Type> actionTypesToRemove = new List<Type>();

                //get all the message types currently registered
                foreach (KeyValuePair<Type, List<WeakActionReferenceBase>> subscribersDictionaryItem in
                    _subscribersDictionary)
                {
                    //get all the subscribers for this message type that are no longer alive
                    foreach (WeakActionReferenceBase weakAction in subscribersDictionaryItem.Value
                        .Where(item => !item.IsAlive).ToList())
                    {
                        //yes - the subscriber was targeted for GC by the weakreference
                        //so we remove it from this message subscribers list
                        subscribersDictionaryItem.Value.Remove(weakAction);
                    }

                    //if we don't have any more subscribers for this message type, we need to remove its record
                    //from the dictionary too (so we do it in this second/outter loop
                    if (subscribersDictionaryItem.Value.Count == 0)
                        //we cannot remove this message action from our subscribers dictionary here because
                        //doing so while we are using a loop to iterate through it will result in an exception
                        //instead we are going to keep track of these cases in the list below
                        actionTypesToRemove.Add(subscribersDictionaryItem.Key);
                }


                //now we properly remove any message that don't have any subscriber
                foreach (Type actionType in actionTypesToRemove)
                    _subscribersDictionary.TryRemove(actionType, out _);
            }
        }
    }

    /// <summary>
    /// Base functionality for weak action
    /// </summary>
    internal class WeakActionReferenceBase
    {
        /// <summary>
        /// Gets the weak reference to the subscriber.
        /// </summary>
        public System.WeakReference Reference { get; protected set; }

        /// <summary>
        /// Taken from the registered delegate; the delegate itself is not kept.
        /// </summary>
        public System.Reflection.MethodInfo Method { get; protected set; }

        /// <summary>
        /// Gets a value that indicates if this reference is alive based on the reference of it's 
        /// reference = is not null and if it is alive.
        /// </summary>
        public bool IsAlive => (Reference != null) && Reference.IsAlive;

        /// <summary>
        /// Nulling Reference makes IsAlive false for good, which both stops ExecuteAction and lets
        /// Cleanup remove the entry; there is no way to restore it.
        /// </summary>
        public void MarkForDeletion()
        {
            Reference = null;
        }
    }

    /// <summary>
    ///  WeakAction class that generate a weak reference action, allowing the
    /// subscriber to be collected by the GC
    /// </summary>
    internal class WeakActionReference : WeakActionReferenceBase, IExecuteAction
    {
        /// <summary>
        ///  Creates a new instance of the <see cref="WeakActionReferenceBase" /> class.
        /// </summary>
        /// <param name="target">The action's owner.</param>
        /// <param name="action">The action that will be associated to this instance.</param>
        public WeakActionReference(object target, Action action)
        {
            // Only the method is kept, not the delegate's own target; it is later invoked on the
            // subscriber, so the action has to be an instance method of that subscriber, or
            // static, for the call to reach the right object.
            Method = action.GetMethodInfo(); //equivalent to: action.Method;
            Reference = new System.WeakReference(target);
        }

        /// <summary>
        ///  Executes an action.
        /// </summary>
        public void ExecuteAction()
        {
            //validade if the referenced target is still valid and not marked
            //for GC yet
            var target = Reference?.Target;
            if (target == null || (Method == null))
                return;

            Method.Invoke(target, null);
        }
    }

    /// <summary>
    ///  WeakAction class that generate a weak reference action, allowing the
    /// subscriber to be collected by the GC
    /// </summary>
    /// <typeparam name="T">Type parameter</typeparam>
    internal class WeakActionReference<T> : WeakActionReferenceBase, IExecuteActionWithParameter
    {
        /// <summary>
        ///  Creates a new instance of the <see cref="WeakActionReferenceBase" /> class.
        /// </summary>
        /// <param name="target">The action's owner.</param>
        /// <param name="action">The action that will be associated to this instance.</param>
        public WeakActionReference(object target, Action<T> action)
        {
            Method = action.GetMethodInfo(); //equivalent to: action.Method;
            Reference = new System.WeakReference(target);
        }

        /// <summary>
        ///  Executes an action, passing parameter to the executable action.
        /// </summary>
        public void ExecuteAction(object parameter)
        {
            //validade if the referenced target is still valid and not marked
            //for GC yet
            var target = Reference?.Target;
            if (target == null || (Method == null))
                return;

            // The cast to T holds because entries are stored under typeof(T) and Send passes a
            // TMessage of that same type.
            Method.Invoke(target, new object[] { (T)parameter });
        }
    }
}
