/*
 * Keeps the update-in-progress flag as an int that is read and written only through Interlocked
 * calls.
 */
namespace ERP_Service.UpdaterLogic.Singleton
{
    public class UpdateStatus : IUpdateStatus
    {
        private int _isRunning = 0;

        public bool IsRunning
        {
            get => Interlocked.CompareExchange(ref _isRunning, 0, 0) == 1;
            set
            {
                if (value)
                    Interlocked.Exchange(ref _isRunning, 1);
                else
                    Interlocked.Exchange(ref _isRunning, 0);
            }
        }

        public bool TrySetRunning()
        {
            // Only the call that turns 0 into 1 gets true; while the flag is already 1 it returns
            // false and changes nothing.
            return Interlocked.CompareExchange(ref _isRunning, 1, 0) == 0;
        }

        public void SetNotRunning()
        {
            Interlocked.Exchange(ref _isRunning, 0);
        }
    }
}
