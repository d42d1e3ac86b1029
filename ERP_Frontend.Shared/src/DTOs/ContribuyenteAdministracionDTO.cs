using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Per-taxpayer settings; most flags are nullable bool, so callers must treat null separately
    /// from false.
    /// </summary>
    public class ContribuyenteAdministracionDTO
    {
        [Key]
        public int IdContribuyente { get; set; }
        [StringLength(100)]
        public string? CorreoReportes1 { get; set; }
        [StringLength(100)]
        public string? CorreoReportes2 { get; set; }
        [StringLength(100)]
        public string? CorreoReportes3 { get; set; }
        public bool EnviarReporteVentas { get; set; }
        public bool EnviarReporteCompras { get; set; }
        public bool EnviarReporteEmitidos { get; set; }
        public bool EnviarReporteAceptados { get; set; }
        public DateTime FechaRegistro { get; set; }
        public DateTime? FechaModifica { get; set; }
        public bool PublicidadEnCorreos { get; set; }
        [StringLength(8000)]
        public string? PublicidadContenido { get; set; }
        public bool InvActualizaPrecioVenta { get; set; }
        public bool RegimenSimplificado { get; set; }
        /// <summary>
        /// Only meaningful alongside RegimenSimplificado.
        /// </summary>
        public int? ConsecutivoRegimenSimplificado { get; set; }
        public bool? Suscripciones { get; set; }
        public string? IdTipoDocumentoPredeterminado { get; set; }
        public string? TiqueteCSS { get; set; }
        public bool? DocumentoUnico { get; set; }
        public bool? PermiteEditarPrecios { get; set; }
        public bool? ClienteCreditoCondicionV { get; set; }
        public bool? SeleccionaSiEsElectronico { get; set; }
        public decimal? TipoCambio { get; set; }
        public short InvTipoActualizacion { get; set; }
        public bool? UsaProcesosJalvofen { get; set; }
        public bool? HabilitaPedidos { get; set; }
        public bool? SepararPorSucursal { get; set; }
        public bool? IngresoPorCajas { get; set; }
        public bool? ReceptorOtrosValores { get; set; }
        public bool? HabilitaConsignaciones { get; set; }
        public int? ConsecutivoProductos { get; set; }
        public bool? HabilitaDescuentos { get; set; }
        public bool? HabilitaPedidosTemporales { get; set; }
        public bool? HabilitaOrigenDocumento { get; set; }
        public bool? ActivaIntegracionSolvavio { get; set; }
        public short TipoFormulaUtilidad { get; set; }
        /// <summary>
        /// Seven characters fits a color written as '#' plus six hex digits.
        /// </summary>
        [StringLength(7)]
        public string? ColorTema { get; set; }
        public bool? HabilitaVinculacionProductos { get; set; }
        public bool? UsaPrecioListaEnInclusion { get; set; }
    }
}
