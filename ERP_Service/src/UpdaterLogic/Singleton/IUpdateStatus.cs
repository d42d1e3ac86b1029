/*
 * Contract for the shared flag that the service workers check before acting on the service.
 */
namespace ERP_Service.UpdaterLogic.Singleton
{
    public interface IUpdateStatus
    {
        bool IsRunning { get; set; }
        bool TrySetRunning();
        void SetNotRunning();
    }
}
