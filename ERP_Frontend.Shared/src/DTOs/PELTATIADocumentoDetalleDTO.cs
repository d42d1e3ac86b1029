namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// One line of a billing document; the product and plan fields are filled only for display.
    /// </summary>
    public class PELTATIADocumentoDetalleDTO
    {
        public int IdPELTATIADocumentoDetalle { get; set; }
        public int IdPELTATIADocumento { get; set; }
        public long IdProducto { get; set; }
        public int Cantidad { get; set; }
        /// <summary>
        /// Total and Impuesto are kept separately, so a line's tax is not folded into Total.
        /// </summary>
        public decimal Total { get; set; }
        public decimal Impuesto { get; set; }
        public string Detalle { get; set; } = string.Empty;

        // Campos adicionales para mostrar
        public string? CodigoProducto { get; set; }
        public string? NombreProducto { get; set; }
        /// <summary>
        /// Plan fields stay null when the product has no plan attached.
        /// </summary>
        public int? IdPlan { get; set; }
        public string? DescripcionPlan { get; set; }
        public string? RangoPlan { get; set; }
    }
}
