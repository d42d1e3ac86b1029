using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Auth
{
    public interface IContribuyenteAuthService
    {
        ContribuyenteDTO GetContribuyente(int idContribuyente);
    }
}
