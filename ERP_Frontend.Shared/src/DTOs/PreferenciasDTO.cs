namespace ERP_Frontend.Shared.DTOs
{
    public class PreferenciasDTO
    {
        public int IdContribuyente { get; set; }
        public bool Inv_ActualizaPrecioVenta { get; set; }
        /// <summary>
        /// InvTipoActualizacion defaults to zero when not supplied.
        /// </summary>
        public short InvTipoActualizacion { get; set; } = 0;
        public string? IdTipoDocumentoPredeterminado { get; set; }
        public bool ClienteCreditoCondicionV { get; set; }
        /// <summary>
        /// TipoCambio is null when no exchange rate is set; do not treat it as zero.
        /// </summary>
        public decimal? TipoCambio { get; set; }
        public bool DocumentoUnico { get; set; }
        public bool SepararPorSucursal { get; set; }
        public int? ConsecutivoProductos { get; set; }
    }

}
