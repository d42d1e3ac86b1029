using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IContribuyenteRepository
    {
        void Save(List<Contribuyente> accesos);

        byte[] GetLogo(int idContribuyente);
    }
}
