using ERP_Service.Model;
using ERP_Frontend.Shared.ERPService.DTOs;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IConfiguracionServicioRepository
    {
        bool SaveChanges(ConfiguracionServicio configuracionServicio);
        /// <summary>
        /// Untracked copy; edits to it need SaveChanges to persist.
        /// </summary>
        ConfiguracionServicio GetAsNoTracking(int IdContribuyente);
        ConfiguracionServicio Get(int IdContribuyente);
        string GetSecurityCode(int IdContribuyente);
        bool UpdateSecurityCode(int IdContribuyente, string securityCode);
        List<ConfiguracionServicio> GetConfigurations();
        /// <summary>
        /// Subset of GetConfigurations; use this one when only usable entries are wanted.
        /// </summary>
        List<ConfiguracionServicio> GetValidConfigurations();
        List<ConfiguracionServicioDTO> GetAllWithContribuyenteInfo();
    }
}
