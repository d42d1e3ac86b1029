using ERP_Service.Helpers.Interfaces;

namespace ERP_Service.Helpers
{
    /// <summary>
    /// One lock for every sync worker, so only one sync talks to the main server and the local
    /// database at a time.
    /// </summary>
    public class SyncLockService : ISyncLockService
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public Task AcquireAsync(CancellationToken cancellationToken = default) => _semaphore.WaitAsync(cancellationToken);

        public bool TryAcquire() => _semaphore.Wait(0);

        public void Release() => _semaphore.Release();
    }
}
