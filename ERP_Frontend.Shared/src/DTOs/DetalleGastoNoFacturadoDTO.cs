using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// DTO para líneas de detalle de gastos no facturados/comprobados
/// </summary>
public class DetalleGastoNoFacturadoDTO
{
    public long IdDetalleGasto { get; set; }
    public long IdGastoNoFacturado { get; set; }
    public short NumeroLinea { get; set; }
    
    public long? IdProducto { get; set; }
    
    [StringLength(20)]
    public string? Codigo { get; set; }
    
    /// <summary>
    /// Starts at 1, so a new line is valid as soon as a description is entered.
    /// </summary>
    private decimal _cantidad = 1;
    public decimal Cantidad
    {
        get => _cantidad;
        // Each setter recalculates totals immediately, so the stored totals always follow the
        // latest input.
        set
        {
            _cantidad = value;
            CalcularTotales();
        }
    }
    
    private decimal _precioUnitario;
    [Range(0, double.MaxValue, ErrorMessage = "El precio debe ser mayor o igual a cero")]
    public decimal PrecioUnitario
    {
        get => _precioUnitario;
        set
        {
            _precioUnitario = value;
            CalcularTotales();
        }
    }
    
    /// <summary>
    /// Settable, but overwritten by the next change to quantity, price or tax percentage.
    /// </summary>
    public decimal Subtotal { get; set; }
    
    [StringLength(200, ErrorMessage = "La descripción no puede exceder 200 caracteres")]
    public string Descripcion { get; set; } = string.Empty;
    
    private decimal _porcentajeImpuesto;
    [Range(0, 100, ErrorMessage = "El porcentaje de impuesto debe estar entre 0 y 100")]
    public decimal PorcentajeImpuesto
    {
        get => _porcentajeImpuesto;
        set
        {
            _porcentajeImpuesto = value;
            CalcularTotales();
        }
    }
    
    public decimal MontoImpuesto { get; set; }
    public decimal MontoTotal { get; set; }
    
    /// <summary>
    /// Validación: línea debe tener descripción y cantidad > 0
    /// </summary>
    [JsonIgnore]
    public bool EsLineaValida => !string.IsNullOrWhiteSpace(Descripcion) && Cantidad > 0;
    
    /// <summary>
    /// Línea vacía
    /// </summary>
    [JsonIgnore]
    public bool EsLineaVacia => string.IsNullOrWhiteSpace(Codigo) && 
                                 string.IsNullOrWhiteSpace(Descripcion) && 
                                 PrecioUnitario == 0;
    
    public void CalcularTotales()
    {
        // Example: 3 × 10.5 = 31.5; at 13% tax, 4.095; total 35.595.
        Subtotal = Math.Round(Cantidad * PrecioUnitario, 5);
        MontoImpuesto = Math.Round(Subtotal * PorcentajeImpuesto / 100, 5);
        // The total is not rounded again, since both parts are already rounded to 5 decimals.
        MontoTotal = Subtotal + MontoImpuesto;
    }
}
