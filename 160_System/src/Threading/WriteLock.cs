/*
 * Enters the read lock and then the write lock in its constructor, skipping either one when it is
 * null, and exits them in reverse order on explicit Dispose. IsWriteLockHeld and IsReadLockHeld
 * report on the current thread, so Dispose must run on the thread that acquired the locks for them
 * to be released.
 */
using System;

namespace System.Threading
{
    public class WriteLock : ILock
    {
        private bool _disposed;
        private readonly ReaderWriterLockSlim _readLock;
        private readonly ReaderWriterLockSlim _writeLock;
        public WriteLock(ReaderWriterLockSlim readLock, ReaderWriterLockSlim writeLock)
        {
            _readLock = readLock;
            _readLock?.EnterReadLock();

            _writeLock = writeLock;
            _writeLock?.EnterWriteLock();
        }

        ~WriteLock()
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
                    if (_writeLock?.IsWriteLockHeld ?? false) _writeLock?.ExitWriteLock();
                    // The read lock is exited after the write lock, the reverse of the order in
                    // which they were entered.
                    if (_readLock?.IsReadLockHeld ?? false) _readLock?.ExitReadLock();
                }

                // Note disposing has been done.
                _disposed = true;
            }
        }
    }
}
