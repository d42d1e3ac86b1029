/*
 * One line of an offline invoice: quantity, unit price, discount, tax and total figures, plus
 * three required text fields that hold further line data as serialized blocks. Each row belongs to
 * a FacturaOffline through IdFacturaOffline. It is keyed by that id together with NumeroLinea, so
 * the pair must be unique.
 */
namespace ERP_Service.Model;

public partial class DetalleFacturaOffline
{
    public long IdFacturaOffline { get; set; }

    /// <summary>
    /// Second half of the composite key; as a short it only holds values up to 32767.
    /// </summary>
    public short NumeroLinea { get; set; }

    public string? Codigo { get; set; }

    public string? CodigoProducto { get; set; }

    public int CodigoTipo { get; set; }

    public decimal Cantidad { get; set; }

    public string UnidadMedida { get; set; } = null!;

    public string? UnidadMedidaComercial { get; set; }

    public string Detalle { get; set; } = null!;

    public decimal PrecioUnitario { get; set; }

    public decimal MontoTotal { get; set; }

    public string? NaturalezaDescuento { get; set; }

    public decimal? MontoDescuento { get; set; }

    public decimal SubTotal { get; set; }

    public decimal? BaseImponible { get; set; }

    public decimal MontoTotalLinea { get; set; }

    public string? PartidaArancelaria { get; set; }

    public string FacturaDescuentoJSON { get; set; } = null!;

    public string DetalleFacturaCodigoJSON { get; set; } = null!;

    public string ImpuestoFacturaJSON { get; set; } = null!;

    public decimal? ImpuestoNeto { get; set; }

    public virtual FacturaOffline IdFacturaOfflineNavigation { get; set; } = null!;
}
