namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Bundles a full product save: product and tax changes as JSON patches, plus price,
    /// package-line and packaging lists.
    /// </summary>
    public class ProductoUpdateCompleteDTO
    {
        public string? ProductPatchJson { get; set; }
        public string? ImpuestoPatchJson { get; set; }
        public List<ProductoPrecioDTO>? ProductoPrecios { get; set; }

        public long IdProducto { get; set; }
        public long? IdProductoImpuesto { get; set; }

        // Campos optimistic concurrency
        public decimal? ExistenciaOriginal { get; set; }
        /// <summary>
        /// Set after the user confirms overwriting stock that changed meanwhile.
        /// </summary>
        public bool ConfirmarSobreescrituraExistencia { get; set; } = false;

        public List<ProductoLineaPaqueteDTO>? ProductoLineaPaquete { get; set; }
        public List<ProductoPresentacionDTO>? ProductoPresentaciones { get; set; }
    }
}
