/*
 * Declares saving a list of Contribuyente records and reading one's logo as bytes.
 */
using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IContribuyenteRepository
    {
        void Save(List<Contribuyente> contribuyentes);

        byte[] GetLogo(int idContribuyente);
    }
}
