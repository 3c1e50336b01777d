/*
 * Wraps a value behind a read lock and a write lock, each either passed in or created with
 * recursion support. Read hands out a wrapper holding the read lock, and Write one holding the
 * read lock and then the write lock. Each wrapper carries _value as it is at the call and keeps
 * its locks until disposed. Disposing the instance disposes the value when it implements
 * IDisposable, then the lock holders, which dispose only locks they created.
 */
using System;

namespace System.Threading
{
    public class Synchronized<T> : IDisposable, IProxy
    {
        /// <summary>
        /// Creates a recursive lock when none is passed and disposes only that one, so a foreign
        /// lock stays usable by its owner after this instance is disposed.
        /// </summary>
        private class LockObject : IDisposable
        {
            private bool _disposed;
            private readonly bool _hasOwnership;
            public LockObject(ReaderWriterLockSlim @lock)
            {
                Lock = @lock ?? new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
                _hasOwnership = @lock == null;
            }

            public void Dispose()
            {
                if (!_disposed)
                {
                    // Dispose disposable resources
                    if (_hasOwnership) Lock?.Dispose();

                    // Note disposing has been done.
                    _disposed = true;
                }
            }

            public ReaderWriterLockSlim Lock { get; private set; }
        }

        private bool _disposed;
        private T _value;
        private readonly LockObject _readLock;
        private readonly LockObject _writeLock;

        public Synchronized(T value, ReaderWriterLockSlim foreignReadLock = null, ReaderWriterLockSlim foreignWriteLock = null)
        {
            _readLock = new LockObject(foreignReadLock);
            _writeLock = new LockObject(foreignWriteLock);

            // Only a foreign read lock can fail this check, since an owned one is created with
            // SupportsRecursion. Read and Write both enter this same lock, so a thread that calls
            // Write while holding a Read wrapper enters it twice, which a non-recursive
            // ReaderWriterLockSlim rejects.
            if (_readLock.Lock.RecursionPolicy != LockRecursionPolicy.SupportsRecursion) throw new ArgumentException("lock must support recursion");

            _value = value;
        }

        ~Synchronized()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The value is owned from here on: explicit disposal disposes it if it implements
                // IDisposable and clears it before the locks are disposed.
                if (disposing)
                {
                    // Dispose disposable resources
                    if (_value is IDisposable) (_value as IDisposable).Dispose();
                    _value = default;

                    _readLock.Dispose();
                    _writeLock.Dispose();
                }

                // Note disposing has been done.
                _disposed = true;
            }
        }

        /// <summary>
        /// Dispose the returned wrapper, for example with using, to release the read lock.
        /// </summary>
        public LockedForRead<T> Read()
        {
            return new LockedForRead<T>(_readLock.Lock, _value);
        }

        /// <summary>
        /// The write lock is only entered after the read lock, so this blocks while other threads
        /// hold read wrappers unless the read lock allows it.
        /// </summary>
        public LockedForWrite<T> Write()
        {
            return new LockedForWrite<T>(_readLock.Lock, _writeLock.Lock, _value);
        }

        /// <summary>
        /// Returns the value without taking either lock.
        /// </summary>
        object IProxy.Original => _value;
    }
}
