using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    /// <summary>
    /// Keeps one last-sync timestamp for each kind of data per taxpayer.
    /// </summary>
    public interface IFechaSincronizacionRepository
    {
        FechaSincronizacion Get(int IdContribuyente);
        void UpdateLastDiscountSyncDate(int IdContribuyente, DateTime datetime);
        /// <summary>
        /// A null result means this taxpayer has no recorded product sync yet.
        /// </summary>
        DateTime? GetLastProductSyncDate(int IdContribuyente);
        void UpdateLastProductSyncDate(int IdContribuyente, DateTime datetime);
        DateTime? GetLastClientSyncDate(int IdContribuyente);
        DateTime? GetLastUserSyncDate(int IdContribuyente);
        void UpdateLastClientSyncDate(int IdContribuyente, DateTime datetime);
        void UpdateLastUserSyncDate(int IdContribuyente, DateTime datetime);
        // Catálogos offline
        DateTime? GetLastContribuyenteSyncDate(int IdContribuyente);
        void UpdateLastContribuyenteSyncDate(int IdContribuyente, DateTime datetime);
        DateTime? GetLastActividadEconomicaSyncDate(int IdContribuyente);
        void UpdateLastActividadEconomicaSyncDate(int IdContribuyente, DateTime datetime);
        DateTime? GetLastPresentacionProductoSyncDate(int IdContribuyente);
        void UpdateLastPresentacionProductoSyncDate(int IdContribuyente, DateTime datetime);
        DateTime? GetLastOrigenDocumentoSyncDate(int IdContribuyente);
        void UpdateLastOrigenDocumentoSyncDate(int IdContribuyente, DateTime datetime);
        DateTime? GetLastTipoPrecioSyncDate(int IdContribuyente);
        void UpdateLastTipoPrecioSyncDate(int IdContribuyente, DateTime datetime);
    }
}
