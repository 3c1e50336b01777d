namespace System.Threading
{
    /// <summary>
    /// Holds a read lock until disposed; a null lock is skipped.
    /// </summary>
    public class ReadLock : ILock
    {
        private readonly ReaderWriterLockSlim _lock;

        public ReadLock(ReaderWriterLockSlim @lock)
        {
            _lock = @lock;
            _lock?.EnterReadLock();
        }

        public void Dispose()
        {
            if (_lock?.IsReadLockHeld ?? false) _lock.ExitReadLock();
        }
    }
}
