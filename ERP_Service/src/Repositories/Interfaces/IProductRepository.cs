using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;
using System.Linq.Expressions;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IProductRepository
    {
        Producto Get(long id);
        Producto GetComplete(long id);
        (int added, int updated) SaveProducts(List<Producto> productos);
        IEnumerable<Producto> Find(Expression<Func<Producto, bool>> predicate);
        IEnumerable<Producto> Find(PaginationRequest paginationRequest, Expression<Func<Producto, bool>> predicate, out int rowsCount);
        /// <summary>
        /// Returns department and line data only for the product ids passed in, scoped to the given
        /// taxpayer.
        /// </summary>
        List<ERP_Frontend.Shared.Entities.ProductoDescuento> GetDepartmentAndLine(int IdContribuyente, List<long> IdProductos);
        IEnumerable<Producto> FindByCodeAndEquivalence(Expression<Func<Producto, bool>> predicate);

    }
}
