/*
 * Records one undo action per registration and, on Dispose, runs them once in reverse order,
 * ignoring failures, then forgets them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Foundation.MvvmUtils
{
    /// <summary>
    /// Tracks event subscriptions and IDisposable instances, and tears them all down when Dispose is called.
    ///
    /// Usage in a ViewModel:
    ///   private readonly CleanupBag _cleanup = new();
    ///   _cleanup.Subscribe(Collection, Handler);
    ///   _cleanup.Subscribe(vm, OnPropertyChanged);
    ///   _cleanup.Add(new JsonVersionWatcher(...));
    ///   _cleanup.Track(() => vm.Dispose()); // custom teardown
    /// </summary>
    public sealed class CleanupBag : IDisposable
    {
        private readonly List<Action> _actions = new();
        /// <summary>
        /// After Dispose, Subscribe still attaches the handler and queues its removal, but that
        /// removal never runs because Dispose returns early.
        /// </summary>
        private bool _disposed;

        public void Subscribe(INotifyCollectionChanged collection, NotifyCollectionChangedEventHandler handler)
        {
            collection.CollectionChanged += handler;
            _actions.Add(() => collection.CollectionChanged -= handler);
        }

        public void Subscribe(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            source.PropertyChanged += handler;
            _actions.Add(() => source.PropertyChanged -= handler);
        }

        /// <summary>
        /// A null disposable is accepted and simply skipped at teardown.
        /// </summary>
        public void Add(IDisposable disposable) => _actions.Add(() => disposable?.Dispose());

        public void Track(Action teardown) => _actions.Add(teardown);

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            // Reverse order tears down the most recent registration first, as nested using blocks
            // would.
            for (int i = _actions.Count - 1; i >= 0; i--)
            {
                // A throwing teardown is swallowed so the remaining actions still run.
                try { _actions[i]?.Invoke(); } catch (Exception) { }
            }
            _actions.Clear();
        }
    }
}
