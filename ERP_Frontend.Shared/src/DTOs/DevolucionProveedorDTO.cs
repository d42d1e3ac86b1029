/*
 * Models a return to a supplier against a purchase invoice, together with its detail lines. Each
 * total returns its stored value when that value is positive and otherwise sums the matching field
 * over the detail lines. Totals therefore work both for records loaded with stored amounts and for
 * records being built line by line. Clone reads through these getters, so a clone carries the
 * computed sums as stored values.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public class DevolucionProveedorDTO : ICloneable
{
    public DevolucionProveedorDTO()
    {
        // Runs after the property initializer assigns null, so a new instance always starts with
        // an empty set and the fallback sums return zero.
        DetalleDevolucionProveedors = new HashSet<DetalleDevolucionProveedorDTO>();
    }

    [Key]
    public int IdDevolucionProveedor { get; set; }

    public int IdContribuyente { get; set; }

    public int IdProveedor { get; set; }

    public long IdFacturaCompra { get; set; }

    public bool AplicaCredito { get; set; }

    public int? Consecutivo { get; set; }

    private decimal _subtotal;
    public decimal Subtotal 
    {
        // A stored zero or negative value falls back to the line sum; for example, with _subtotal
        // 0 and lines of MontoTotal 40 and 60, Subtotal reads 100.
        get => _subtotal > decimal.Zero ? _subtotal : DetalleDevolucionProveedors.Sum(x => x.MontoTotal);
        set => _subtotal = value; 
    }

    private decimal _totalDescuentos;
    public decimal Descuentos
    { 
        get => _totalDescuentos > decimal.Zero ? _totalDescuentos : DetalleDevolucionProveedors.Sum(x => x.MontoDescuento ?? 0);
        set => _totalDescuentos = value; 
    }

    private decimal _impuestos = default;
    public decimal Impuestos 
    {
        // The sum skips null ImpuestoNeto values, so lines with no tax figure add nothing.
        get => _impuestos > decimal.Zero ? _impuestos : DetalleDevolucionProveedors.Sum(x => x.ImpuestoNeto) ?? 0;
        set => _impuestos = value; 
    }

    private decimal _totalComprobante;
    public decimal Total 
    {
        get => _totalComprobante > decimal.Zero ? _totalComprobante : DetalleDevolucionProveedors.Sum(x => x.MontoTotalLinea);
        set => _totalComprobante = value; 
    }

    public int? IdNota { get; set; }

    public int IdUsuario { get; set; }

    public bool Cerrado { get; set; }

    public DateTime FechaRegistro { get; set; }

    public bool Eliminado { get; set; }

    public virtual FacturaCompraDTO IdFacturaCompraNavigation { get; set; } = null!;

    public virtual ICollection<DetalleDevolucionProveedorDTO> DetalleDevolucionProveedors { get; set; } = null!;

    public string? IdentificacionProveedor { get; set; }

    public string? NombreProveedor { get; set; }

    public string? ConsecutivoOrigen { get; set; }

    public string? NombreUsuario { get; set; }

    #region Clonacion

    public object Clone()
    {
        // The clone receives the same detail collection instance, so lines added through one
        // object appear in the other.
        var clone = new DevolucionProveedorDTO()
        {
            AplicaCredito = this.AplicaCredito,
            ConsecutivoOrigen = this.ConsecutivoOrigen,
            FechaRegistro = this.FechaRegistro,
            IdContribuyente = this.IdContribuyente,
            IdDevolucionProveedor = this.IdDevolucionProveedor,
            IdentificacionProveedor = this.IdentificacionProveedor,
            IdNota = this.IdNota,
            IdProveedor = this.IdProveedor,
            IdUsuario = this.IdUsuario,
            NombreProveedor = this.NombreProveedor,
            NombreUsuario = this.NombreUsuario,
            Descuentos = this.Descuentos,
            Impuestos = this.Impuestos,
            Subtotal = this.Subtotal,
            Total = this.Total,
            IdFacturaCompra = this.IdFacturaCompra,
            DetalleDevolucionProveedors = this.DetalleDevolucionProveedors,
            Cerrado = this.Cerrado,
            Eliminado = this.Eliminado,
            Consecutivo = this.Consecutivo,
        };

        return clone;
    }
    #endregion
}
