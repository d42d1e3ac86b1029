using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

public class ProductoImpuestoDTO
{
    /// <summary>
    /// IdTipoImpuesto is the key, but one product may hold several tax rows, told apart together
    /// with IdProducto.
    /// </summary>
    [Key]
    [StringLength(2)]
    [DisplayName("Tipo de Impuesto")]
    public string IdTipoImpuesto { get; set; } = null!;

    public long IdProducto { get; set; }

    [DisplayName("Monto")]
    public decimal Monto { get; set; }

    [DisplayName("Eliminado")]
    public bool Eliminado { get; set; }

    [StringLength(2)]
    [DisplayName("Tarifa de Impuesto")]
    public string? IdTarifaImpuesto { get; set; }

    /// <summary>
    /// FactorIva is optional; null means no factor is recorded, which is not the same as zero.
    /// </summary>
    [DisplayName("Factor IVA")]
    public decimal? FactorIva { get; set; }

    [DisplayName("Fecha de Modificación")]
    public DateTime? FechaModifica { get; set; }

    /// <summary>
    /// FechaRegistro is non-nullable, but FechaModifica is null until the row changes.
    /// </summary>
    [DisplayName("Fecha de Registro")]
    public DateTime FechaRegistro { get; set; }

    [StringLength(100)]
    [DisplayName("Código de Impuesto Otro")]
    public string? CodigoImpuestoOtro { get; set; }

    [DisplayName("Datos de Impuesto Específico")]
    public string? DatosImpuestoEspecifico { get; set; }
}
