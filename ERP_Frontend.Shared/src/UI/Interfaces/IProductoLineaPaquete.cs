/*
 * Package line contract whose line is valid only when Cantidad is positive.
 */
namespace ERP_Frontend.Shared.UI.Interfaces
{
    public interface IProductoLineaPaquete
    {
        public decimal Cantidad { get; set; }
        public bool validLine => Cantidad > 0;
    }
}
