namespace ERP_Service.Helpers.Interfaces
{
    /// <summary>
    /// Provides a lock to ensure only one sync operation runs at a time.
    /// </summary>
    public interface ISyncLockService
    {
        /// <summary>
        /// Acquires the sync lock.
        /// </summary>
        Task AcquireAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Tries to acquire the lock. Returns true if acquired.
        /// </summary>
        bool TryAcquire();

        /// <summary>
        /// Releases the sync lock.
        /// </summary>
        void Release();
    }
}
