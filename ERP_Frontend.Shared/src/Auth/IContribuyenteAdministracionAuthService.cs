using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Auth
{
    public interface IContribuyenteAdministracionAuthService
    {
        ContribuyenteAdministracionDTO GetContribuyenteAdministracion(int idContribuyente);
    }
}
