/*
 * Row shape for a proforma list. It holds ids, registration date, consecutive number, sale
 * condition, flags for deleted, order, consignment and accepted order, and the receiver name,
 * currency, branch and totals.
 */
using System;

namespace ERP_Frontend.Shared.Entities
{
    public partial class FacturaProformaListView
    {
        public long IdFacturaProforma { get; set; }

        public int? IdContribuyente { get; set; }

        public int? IdReceptor { get; set; }

        public DateTime FechaRegistro { get; set; }

        /// <summary>
        /// Declared nullable but initialized with null!, so it starts as null, like CondicionVenta.
        /// </summary>
        public string? NumeroConsecutivo { get; set; } = null!;

        public string? CondicionVenta { get; set; } = null!;

        public bool Eliminado { get; set; }

        public long? IdFactura { get; set; }

        public bool? EsPedido { get; set; }

        public bool? EsConsignacion { get; set; }

        public bool? PedidoAceptado { get; set; }

        public string? RNombre { get; set; }

        public string? NombreMoneda { get; set; }
        public string? Sucursal { get; set; }
        public decimal? TotalImpuesto { get; set; }
        public decimal TotalComprobante { get; set; }
    }
}
