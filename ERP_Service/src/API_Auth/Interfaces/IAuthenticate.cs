namespace ERP_Service.API_Auth.Interfaces
{
    public interface IAuthenticate
    {
        Task<bool> Login(int IdContribuyente);
        Task<bool> IsUserLoggedIn(int IdContribuyente);
    }
}
