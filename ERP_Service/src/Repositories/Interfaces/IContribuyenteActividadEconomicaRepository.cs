using ERP_Frontend.Shared.DTOs;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IContribuyenteActividadEconomicaRepository
    {
        IEnumerable<ContribuyenteActividadEconomicaDTO> Find(UsuarioDTO currentUser);
    }
}
