using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Auth
{
    public interface ISucursalAuthService
    {
        /// <summary>
        /// The branch identifier is a string while the taxpayer identifier is an int.
        /// </summary>
        SucursalDTO GetSucursal(int IdContribuyente, string IdSucursal);
    }
}
