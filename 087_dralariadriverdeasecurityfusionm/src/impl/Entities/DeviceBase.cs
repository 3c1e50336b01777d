/*
 * Abstract base for each node of the device tree, holding a Parent link, a connection flag and the
 * hooks subclasses use to report state. Changing IsConnected first updates children through
 * ChangeChildrenConnection, then raises PropertyChanged and calls OnStateChanged. State changes
 * and extra events climb the tree by queuing an action that calls the same method on Parent, then
 * draining the queue at once under a per-node lock. The call recurses this way until a node with
 * no parent is reached.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dralaria.driver.dea_security_fusion.module.impl.Entities
{
    public abstract class DeviceBase
    {
        private bool _isConnected;
        public string Id { get; set; }
        public string Type { get; protected set; }
        public string AxxonOneName { get; set; }
        public int DeviceNumber { get; set; }

        public bool IsConnected
        {
            get => _isConnected;
            // Acts only on a real change, and children are updated before this node raises its own
            // notification and state evaluation.
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    ChangeChildrenConnection(IsConnected);
                    OnPropertyChanged(nameof(IsConnected));
                }
            }
        }

        public DeviceBase Parent { get; protected set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When true, IsConnected still changes and still reaches the children, but this node
        /// raises no PropertyChanged and skips OnStateChanged.
        /// </summary>
        public bool PauseOnPropertyChanged = false;

        protected readonly object _stateChangeLock = new object();
        protected readonly object _eventChangeLock = new object();
        protected readonly ConcurrentQueue<Action> _changedStateQueue = new ConcurrentQueue<Action>();
        protected readonly ConcurrentQueue<Action> _eventQueue = new ConcurrentQueue<Action>();

        public DeviceBase(DeviceBase parent, string name)
        {
            Parent = parent;
            Type = name;
            // The backing field is already false here, so this assignment triggers no child update
            // or notification.
            IsConnected = false;
        }
        protected abstract void OnStateChanged();

        protected void ProcessStateQueue()
        {
            while (_changedStateQueue.TryDequeue(out var action))
            {
                action.Invoke();
            }
        }

        protected void ProcessEventQueue()
        {
            while (_eventQueue.TryDequeue(out var action))
            {
                action.Invoke();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (!PauseOnPropertyChanged)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                OnStateChanged();
            }
        }

        protected virtual void NotifyStateChangeUpwards(DeviceBase sender)
        {
            // The lock serialises notifications passing through this node, and the queued action
            // runs before the lock is released. At the top node Parent is null, so the action does
            // nothing.
            lock (_stateChangeLock)
            {
                _changedStateQueue.Enqueue(() =>
                {
                    Parent?.NotifyStateChangeUpwards(sender);
                });

                ProcessStateQueue();
            }
        }

        protected virtual void NotifyExtraEventOccuredUpwards(DeviceBase sender, string eventId, string eventMessage)
        {
            lock (_eventChangeLock)
            {
                _eventQueue.Enqueue(() =>
                {
                    Parent?.NotifyExtraEventOccuredUpwards(sender, eventId, eventMessage);
                });

                ProcessEventQueue();
            }
        }

        protected virtual void ChangeChildrenConnection(bool isConnected)
        { }

        /// <summary>
        /// Generates a dictionary of setting name and setting value pairs
        /// </summary>
        public abstract Dictionary<string, object> GetSettings();

        public abstract Dictionary<string, bool> GetCurrentStatesDictionary();

        /// <summary>
        /// Re-evaluates state without any property change, as done on the root after its tree is
        /// rebuilt.
        /// </summary>
        public virtual void ReloadState()
        {
            OnStateChanged();
        }
    }
}
