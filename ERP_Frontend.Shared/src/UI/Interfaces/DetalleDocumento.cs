/*
 * Holds the stored and in-memory fields of an invoice line and works out its subtotal and net tax.
 * When DetalleSurtidos holds a serialized bundle breakdown, both calculations take their values
 * from it. Fields marked NotMapped, such as the component and price caches, the bundle discount
 * percentage, the presentation choices and the stock checks, stay in memory only. CalcularSubTotal
 * and CalcularImpuestoNeto read DetalleSurtidos directly, so it must be filled before they are
 * called. Both fall back to plain line arithmetic when the JSON is absent or yields nothing
 * usable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;

namespace ERP_Frontend.Shared.UI.Interfaces;

public class DetalleDocumento
{
    [StringLength(2)]
    public string IdTipoTransaccion { get; set; }

    [Column("NumeroVINoSerie")]
    [StringLength(300)]
    public string NumeroVinoSerie { get; set; }

    // ── Surtido ─────────────────────────────────────────────────────────────
    public string DetalleSurtidos { get; set; }

    public bool EsSurtido { get; set; }

    /// <summary>
    /// In-memory copy of the package components; along with the package price with tax below, it is
    /// kept out of the database.
    /// </summary>
    [NotMapped] public List<ProductoLineaPaqueteDTO> ComponentesPaqueteCache { get; set; }

    [NotMapped] public decimal? PrecioConImpuestosPaqueteCache { get; set; }

    /// <summary>
    /// When set, IDetalleDocumento.PorcentajeDescuento returns this value for a bundle line instead
    /// of deriving it from the discount amount.
    /// </summary>
    [NotMapped] public decimal? PorcentajeDescuentoSurtidoUI { get; set; }

    // Campos para presentaciones
    public int? IdPresentacion { get; set; }
    [Column(TypeName = "decimal(16, 3)")]
    public decimal? CantidadPresentaciones { get; set; }
    [Column(TypeName = "decimal(16, 3)")]
    public decimal? UnidadesPorPresentacion { get; set; }

    /// <summary>Nombre de presentación para mostrar en grid (no se persiste)</summary>
    [NotMapped]
    public string NombrePresentacion { get; set; }

    /// <summary>Lista de presentaciones disponibles para el grid (no se persiste)</summary>
    [NotMapped]
    public List<ProductoPresentacionDTO> PresentacionesDisponibles { get; set; }

    // ── Facturación ────────────────────────────────────────────────────────
    [Column("IdTipoIVACobradoFabrica")]
    [StringLength(2)]
    public string? IdTipoIvacobradoFabrica { get; set; }

    [Column(TypeName = "decimal(18, 5)")]
    public decimal? ImpuestoAsumidoEmisorFabrica { get; set; }

    [StringLength(3)]
    public string? FormaFarmaceutica { get; set; }

    [StringLength(100)]
    public string? RegistroMedicamento { get; set; }

    // Existencia y tipo de producto (no se persisten en BD)
    [NotMapped]
    public decimal? ExistenciaDisponible { get; set; }

    [NotMapped]
    public bool? PermiteExistenciaNegativaValidacion { get; set; }

    [NotMapped]
    public int? IdTipoProductoValidacion { get; set; }

    /// <summary>
    /// Calcula SubTotal usando SumaSubTotalSurtido cuando hay surtido,
    /// o CostoTotal - Monto de Descuento cuando no hay surtido.
    /// ⚠️ SIEMPRE enviar SurtidoCalculator.SumaSubTotalSurtido, nunca CostoTotal.
    /// </summary>
    protected decimal CalcularSubTotal(decimal montoTotal, decimal montoDescuento, decimal cantidad)
    {
        // When the JSON gives a positive sum through
        // ProductExtensions.CalcularSumaSubTotalSurtido, the result is that sum times cantidad.
        // For example, 200 × 3 = 600, rounded to 5 decimals. The discount passed in is not
        // subtracted on this path.
        if (!string.IsNullOrEmpty(DetalleSurtidos))
        {
            var sumaSubTotalSurtido = ProductExtensions.CalcularSumaSubTotalSurtido(DetalleSurtidos);
            if (sumaSubTotalSurtido > 0)
            {
                // Round here so stored value and payload always agree to 5 decimals.
                // The surtido JSON keeps its raw full-precision values for reference —
                // this is the value that appears in the UI table and is sent in the
                // API payload, so it must be self-consistent.
                return Math.Round(sumaSubTotalSurtido * cantidad, 5);
            }
            // JSON existe pero no se pudo procesar, usar fallback
        }
        // Fallback: the total minus the discount, rounded to 5 decimals. A quantity of zero or
        // less always gives 0.
        return cantidad > 0
            ? Math.Round(montoTotal - montoDescuento, 5)
            : 0;
    }

    /// <summary>
    /// Calcula la suma de impuestos desde los impuestos_surtidos (si existen) o desde los impuestos calculados sobre el subtotal
    /// Actualiza el campo Monto en cada ImpuestoDocumento si usa impuestos_surtidos
    /// </summary>
    protected decimal CalcularImpuestoNeto(decimal subTotal, IEnumerable<ImpuestoDocumento> impuestos, decimal cantidad = 1)
    {
        // Si tenemos detalle de surtido, usar los impuestos de surtidos
        if (!string.IsNullOrEmpty(DetalleSurtidos))
        {
            try
            {
                // Case-insensitive matching lets the stored JSON be read whatever the casing of
                // its property names.
                var lineasSurtido = JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(DetalleSurtidos, new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasSurtido != null && lineasSurtido.Any())
                {
                    // ✅ Sumar impuestos_surtidos de todas las líneas
                    var impuestosSurtido = lineasSurtido
                        .Where(l => l.Impuestos != null)
                        .SelectMany(l => l.Impuestos)
                        .ToList();
                    var sumaImpuestosSurtido = impuestosSurtido.Sum(i => i.MontoImpuestoSurtido);

                    // Aplicar cantidad
                    var impuestoTotal = Math.Round(sumaImpuestosSurtido * cantidad, 5);

                    // Actualizar Monto en impuestos_ventas
                    // A single entry receives the whole bundle tax; with several, each entry
                    // receives the tax of the parts with its own rate code.
                    bool unaSolaEntrada = impuestos.Count() == 1;
                    foreach (var impuesto in impuestos)
                    {
                        impuesto.Monto = unaSolaEntrada ? impuestoTotal : Math.Round(impuestosSurtido
                            .Where(i => i.CodigoTarifaIVASurtido == impuesto.CodigoTarifa)
                            .Sum(i => i.MontoImpuestoSurtido) * cantidad, 5);
                    }

                    // As below, the exonerated amounts are taken off the net tax.
                    return Math.Round(impuestoTotal - impuestos.Sum(i => i.MontoExoneracion.GetValueOrDefault()), 5);
                }
            }
            catch
            {
                // Si falla la deserialización, usar el cálculo normal
            }
        }

        // Si no hay surtido o falla, usar el cálculo normal
        decimal impuestoNeto = 0;
        // Empty, unreadable or null JSON ends up here, because the catch above swallows
        // deserialization errors.
        foreach (var impuesto in impuestos)
        {
            // Tarifa is a percentage, and null counts as 0. For example, a subtotal of 144 at 13
            // gives 18.72; the exoneration amount is then subtracted from the running net tax.
            impuesto.Monto = Math.Round(subTotal * (impuesto.Tarifa ?? 0) / 100, 5);
            impuestoNeto += impuesto.Monto.GetValueOrDefault() - impuesto.MontoExoneracion.GetValueOrDefault();
        }
        return Math.Round(impuestoNeto, 5);
    }
}
