using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Auth
{
    public interface IUserAuthService
    {
        UsuarioDTO GetUserByIdentification(string identificationNumber);
        /// <summary>
        /// The access code is passed already encoded.
        /// </summary>
        UsuarioDTO GetUserByAccessCode(int idContribuyente, string encodedAccessCode);
    }
}
