using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IDescuentoRepository
    {
        /// <summary>
        /// Any of department, line or customer may be null when that scope does not apply.
        /// </summary>
        Descuento? GetDiscount(int IdContribuyente, long idProducto, int? idDepartamento, int? idLinea, int? idReceptor);

        /// <summary>
        /// Changes the product in place, using the customer only when one is given.
        /// </summary>
        void ApplyDiscountToProduct(Producto product, int idContribuyente, int? idReceptor);

        void SaveDiscounts(List<Descuento> descuentos);
    }
}
