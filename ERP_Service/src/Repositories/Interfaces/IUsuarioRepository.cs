using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IUsuarioRepository
    {
        void SaveUsers(List<Usuario> usuarios);
        /// <summary>
        /// Maps each user id to a name, so a set of ids can be resolved in a single call.
        /// </summary>
        Dictionary<int, string> GetNombresByIds(List<int> userIds);
    }
}
