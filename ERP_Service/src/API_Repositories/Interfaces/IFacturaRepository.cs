using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IFacturaRepository
    {
        Task<GlobalResult> Post(FacturaDTO data);
    }
}
