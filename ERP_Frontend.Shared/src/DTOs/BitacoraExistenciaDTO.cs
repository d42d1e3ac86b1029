using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// One stock movement for a product, plus names for the consolidated view.
    /// </summary>
    public class BitacoraExistenciaDTO
    {
        public long IdBitacoraExistencias { get; set; }

        public long IdProducto { get; set; }

        public DateTime FechaMovimiento { get; set; }

        /// <summary>
        /// Detail text is limited to 40 characters.
        /// </summary>
        [StringLength(40)]
        public string? Detalle { get; set; }

        public decimal? Entrada { get; set; }

        public decimal? Salida { get; set; }

        public decimal Precio { get; set; }

        public long? IdFactura { get; set; }

        public int? IdAjuste { get; set; }

        public long? IdFacturaCompra { get; set; }

        public int? IdDevolucionCliente { get; set; }

        public int? IdDevolucionProveedor { get; set; }

        public long? IdFacturaProforma { get; set; }

        public bool EsTomaFisica { get; set; }

        /// <summary>
        /// NULL para movimientos históricos. 
        /// Para movimientos nuevos, se obtiene de ProductoSucursal.Existencia.
        /// </summary>
        public decimal? ExistenciaDespues { get; set; }

        // ========== Propiedades para la vista consolidada ==========

        public string? NombreProducto { get; set; }
        public string? CodigoProducto { get; set; }
        public string? TipoMovimiento { get; set; }
        public string? DocumentoNumero { get; set; }
        public string? TipoDocumento { get; set; }
        public int? IdUsuario { get; set; }
        public string? NombreUsuario { get; set; }

        /// <summary>
        /// Genera la URL para ver el documento relacionado según el tipo de movimiento
        /// </summary>
        public string ViewUrl
        {
            get
            {
                // The checks run in this order and the first id present wins. A row carrying both
                // a sale id and an adjustment id therefore links to the sale.
                if (IdFactura.HasValue)
                    return $"/documents/view/{IdFactura}";

                if (IdAjuste.HasValue)
                    // Si es toma física usa /tomafisica/view, de lo contrario /adjustments/view
                    return EsTomaFisica
                        ? $"/tomafisica/view/{IdAjuste}"
                        : $"/adjustments/view/{IdAjuste}";

                if (IdFacturaCompra.HasValue)
                    return $"/includepurchase/view/{IdFacturaCompra}";

                if (IdDevolucionCliente.HasValue)
                    return $"/clientrefund/view/{IdDevolucionCliente}";

                if (IdDevolucionProveedor.HasValue)
                    return $"/providerrefund/view/{IdDevolucionProveedor}";

                if (IdFacturaProforma.HasValue)
                    return $"/consignments/view/{IdFacturaProforma}";

                // Empty string when the row references no document.
                return "";
            }
        }
    }
}
