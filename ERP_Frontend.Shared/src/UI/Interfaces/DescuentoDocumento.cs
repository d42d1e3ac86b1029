/*
 * Holds one document-level discount: an amount, a description of at most 80 characters, a
 * two-character type code and an optional percentage.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Frontend.Shared.UI.Interfaces;

public class DescuentoDocumento
{
    public short NumeroLinea { get; set; }

    private decimal _montoDescuento = 0m;
    [DisplayName("Monto de Descuento")]
    [Column(TypeName = "decimal(18, 5)")]
    public decimal MontoDescuento
    {
        // The value is stored as set; reading it rounds to 5 decimals, matching the decimal(18, 5)
        // column.
        get => Math.Round(_montoDescuento, 5);
        set => _montoDescuento = value;
    }

    [StringLength(80, ErrorMessage = "La descripción del descuento debe tener máximo 80 caracteres.")]
    public string NaturalezaDescuento { get; set; }

    [StringLength(2)]
    public string IdTipoDescuento { get; set; }

    public decimal? Porcentaje { get; set; }
}
