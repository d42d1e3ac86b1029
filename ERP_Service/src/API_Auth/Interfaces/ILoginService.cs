using ERP_Frontend.Shared.DTOs;

namespace ERP_Service.API_Auth.Interfaces
{
    public interface ILoginService
    {
        void Login(UserToken userToken);
        void Logout();
        /// <summary>
        /// Call before a request when IsTokenExpired reports true.
        /// </summary>
        Task TryRenewToken();
        bool IsTokenExpired();
    }
}
