namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Numbering starts at 1, so an unset Estado of 0 matches no state.
    /// </summary>
    public enum EstadoConciliacion
    {
        MatchPerfecto = 1,
        MatchParcial,
        DiferenciaTotal,
        SoloEnCompra,
        SoloEnAceptada
    }

    /// <summary>
    /// Result of comparing one purchase invoice against its accepted counterpart. The product lists
    /// split every product into matched, purchase-only and accepted-only.
    /// </summary>
    public class ConciliacionResultadoDTO
    {
        public int IdFacturaCompra { get; set; }
        /// <summary>
        /// The null-forgiving initializer means the producer must assign this before use.
        /// </summary>
        public string EncabezadoFactura { get; set; } = null!;

        // Productos coincidentes
        public List<ProductoCoincidenteDTO> ProductosCoincidentes { get; set; } = new();

        // Productos en compra pero no en aceptada
        public List<ProductoDTO> ProductosFaltantesEnAceptada { get; set; } = new();

        // Productos en aceptada pero no en compra
        public List<ProductoDTO> ProductosFaltantesEnCompra { get; set; } = new();

        // Resumen estadístico
        public ResumenConciliacionDTO Resumen { get; set; } = null!;
    }

    /// <summary>
    /// One product present on both sides, with each side's quantity, tax and total kept next to
    /// each other.
    /// </summary>
    public class ProductoCoincidenteDTO
    {
        // Información del producto
        public int IdProducto { get; set; }
        public string Codigo { get; set; } = null!;
        public string Descripcion { get; set; } = null!;
        public string Marca { get; set; } = null!;

        // Información de la factura de compra
        public decimal CantidadCompra { get; set; }
        public decimal TotalIvaCompra { get; set; }
        public decimal MontoTotalCompra { get; set; }

        // Información de la factura aceptada (XML)
        public decimal CantidadAceptada { get; set; }
        public decimal TotalIvaAceptada { get; set; }
        public decimal MontoTotalAceptada { get; set; }

        // Diferencias detectadas
        public bool HayDiferenciaCantidad { get; set; }
        public bool HayDiferenciaIva { get; set; }
        public bool HayDiferenciaMonto { get; set; }

        public decimal DiferenciaCantidad { get; set; }
        public decimal DiferenciaIva { get; set; }
        public decimal DiferenciaMonto { get; set; }

        /// <summary>
        /// Together with the flags above, this feeds the choice between a perfect match, a partial
        /// match and a total difference.
        /// </summary>
        public decimal PorcentajeDiferenciaMonto { get; set; }
        public EstadoConciliacion Estado { get; set; }
    }

    /// <summary>
    /// Counts per category. The per-category counts are expected to add up to TotalProducts.
    /// </summary>
    public partial class ResumenConciliacionDTO
    {
        public int TotalProductos { get; set; }
        public int ProductosCoincidentes { get; set; }
        public int ProductosConDiferencias { get; set; }
        public int ProductosSoloEnCompra { get; set; }
        public int ProductosSoloEnAceptada { get; set; }

        /// <summary>
        /// Both nested objects start as null and must be assigned by the producer.
        /// </summary>
        public PorcentajeCoincidenciaDTO Porcentajes { get; set; } = null!;
        public DiferenciasMontosDTO Diferencias { get; set; } = null!;
    }

    public class PorcentajeCoincidenciaDTO
    {
        public decimal PorcentajeProductos { get; set; }
        public decimal PorcentajeMontos { get; set; }
        public decimal PorcentajeGeneral { get; set; }
    }

    /// <summary>
    /// Purchase, accepted and difference values for subtotal, tax and total.
    /// </summary>
    public class DiferenciasMontosDTO
    {
        public decimal SubtotalCompra { get; set; }
        public decimal SubtotalAceptada { get; set; }
        public decimal DiferenciaSubtotal { get; set; }

        public decimal IvaCompra { get; set; }
        public decimal IvaAceptada { get; set; }
        public decimal DiferenciaIva { get; set; }

        public decimal TotalCompra { get; set; }
        public decimal TotalAceptada { get; set; }
        public decimal DiferenciaTotal { get; set; }
    }

}
