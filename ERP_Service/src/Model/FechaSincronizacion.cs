using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Service.Model
{
    /// <summary>
    /// One last-sync date per data type. Every date is non-nullable, so a new instance holds
    /// DateTime.MinValue in each one until it is set.
    /// </summary>
    public class FechaSincronizacion
    {
        [Key]
        public int IdFechaSincronizacion { get; set; }
        public int IdContribuyente { get; set; }
        public DateTime Productos { get; set; }
        public DateTime Clientes { get; set; }
        public DateTime Usuarios { get; set; }
        public DateTime Contribuyentes { get; set; }
        public DateTime ActividadesEconomicas { get; set; }
        public DateTime Descuentos { get; set; }
        public DateTime PresentacionesProducto { get; set; }
        public DateTime OrigenDocumentos { get; set; }
        public DateTime TipoPrecios { get; set; }
    }
}
