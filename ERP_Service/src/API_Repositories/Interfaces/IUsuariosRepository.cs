using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IUsuariosRepository
    {
        Task<List<Usuario>> ListSync(DateTime date, int page);
    }
}
