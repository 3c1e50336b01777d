namespace System.Threading
{
    /// <summary>
    /// A held lock; disposing it releases the lock.
    /// </summary>
    public interface ILock : IDisposable
    {
    }
}
