/*
 * Pairs a value with a lock object that is already held when the wrapper is built, and releases
 * that lock when the wrapper is disposed. The read variant builds a ReadLock over one
 * ReaderWriterLockSlim; the write variant builds a WriteLock, which enters the read lock and then
 * the write lock.
 */
using System;

namespace System.Threading
{
    public class Locked<T> : IDisposable
    {
        private bool _disposed;
        private readonly ILock _lock;
        public Locked(ILock @lock, T value)
        {
            _lock = @lock;
            Value = value;
        }

        /// <summary>
        /// The finalizer passes false, which only marks the object disposed, so the lock is
        /// released only by an explicit Dispose call.
        /// </summary>
        ~Locked()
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
                if (disposing)
                {
                    // Dispose disposable resources
                    _lock?.Dispose();
                }

                // Note disposing has been done.
                _disposed = true;
            }
        }

        public T Value { get; private set; }
    }

    public class LockedForRead<T> : Locked<T>
    {
        public LockedForRead(ReaderWriterLockSlim @lock, T value) : base(new ReadLock(@lock), value)
        {
        }
    }

    public class LockedForWrite<T> : Locked<T>
    {
        /// <summary>
        /// The calling thread blocks in this constructor until WriteLock has entered both locks.
        /// </summary>
        public LockedForWrite(ReaderWriterLockSlim readLock, ReaderWriterLockSlim writeLock, T value) : base(new WriteLock(readLock, writeLock), value)
        {
        }
    }
}
