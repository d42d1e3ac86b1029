namespace ERP_Service.Helpers.Interfaces
{
    public interface ILocalVersion
    {
        Task<string> getLocalVersion();
    }
}
