using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Per-taxpayer settings, keyed by the taxpayer id itself, so the taxpayer row must exist first.
/// </summary>
[Table("ContribuyenteAdministracion")]
public class ContribuyenteAdministracion
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdContribuyente { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string CorreoReportes1 { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string CorreoReportes2 { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string CorreoReportes3 { get; set; }

    public bool EnviarReporteVentas { get; set; }

    public bool EnviarReporteCompras { get; set; }

    public bool EnviarReporteEmitidos { get; set; }

    public bool EnviarReporteAceptados { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    public bool PublicidadEnCorreos { get; set; }

    /// <summary>
    /// Up to 8000 non-Unicode characters; longer content is rejected by the column length.
    /// </summary>
    [StringLength(8000)]
    [Unicode(false)]
    public string PublicidadContenido { get; set; }

    [Column("Inv_ActualizaPrecioVenta")]
    public bool InvActualizaPrecioVenta { get; set; }

    public bool RegimenSimplificado { get; set; }

    public int? ConsecutivoRegimenSimplificado { get; set; }

    /// <summary>
    /// Most flags from here on are nullable bools: null means unset and must be handled separately
    /// from false by readers.
    /// </summary>
    public bool? Suscripciones { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string IdTipoDocumentoPredeterminado { get; set; }

    [Column("TiqueteCSS")]
    [StringLength(200)]
    [Unicode(false)]
    public string TiqueteCss { get; set; }

    public bool? DocumentoUnico { get; set; }

    public bool? PermiteEditarPrecios { get; set; }

    public bool? ClienteCreditoCondicionV { get; set; }

    public bool? SeleccionaSiEsElectronico { get; set; }

    /// <summary>
    /// Two decimal places, so a rate such as 540.375 is stored as 540.38.
    /// </summary>
    [Column(TypeName = "decimal(10, 2)")]
    public decimal? TipoCambio { get; set; }

    /// <summary>
    /// Stored as short with no enumeration in this model; the meaning of each value lies with the
    /// code that reads it.
    /// </summary>
    [Column("Inv_TipoActualizacion")]
    public short? InvTipoActualizacion { get; set; }

    public bool? UsaProcesosJalvofen { get; set; }

    [StringLength(3)]
    [Unicode(false)]
    public string CodigoPaisJalvofen { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string CodigoDistribuidorJalvofen { get; set; }

    public bool? HabilitaPedidos { get; set; }

    public bool? SepararPorSucursal { get; set; }

    public bool? IngresoPorCajas { get; set; }

    public bool? ReceptorOtrosValores { get; set; }

    public bool? HabilitaConsignaciones { get; set; }

    public int? ConsecutivoProductos { get; set; }

    public bool? HabilitaDescuentos { get; set; }

    public bool? HabilitaPedidosTemporales { get; set; }

    public bool? HabilitaOrigenDocumento { get; set; }

    public bool? HabilitaVinculacionProductos { get; set; }

    public bool? UsaPrecioListaEnInclusion { get; set; }

    [ForeignKey("IdContribuyente")]
    [InverseProperty("ContribuyenteAdministracion")]
    public virtual Contribuyente IdContribuyenteNavigation { get; set; } = null!;
}
