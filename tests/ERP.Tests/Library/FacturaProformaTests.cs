/*
 * ClonarPedidoLocal must strip a proforma of every key that ties it to its source. The test seeds
 * id 7 on the header, on its line and on each child collection of the line, then expects zero
 * everywhere.
 */
using ERP_Frontend.Shared.DTOs;
using Xunit;

namespace ERP.Tests.Library;

public class FacturaProformaTests
{
    [Fact]
    public void ClonarPedidoLocal_LeavesNoKeyOfTheSourceProforma()
    {
        var detalle = new DetalleFacturaProformaDTO { IdFacturaProforma = 7, NumeroLinea = 1, Cantidad = 1, PrecioUnitario = 100m };
        detalle.ImpuestoFacturaProformas.Add(new ImpuestoFacturaProformaDTO { IdFacturaProforma = 7, CodigoTarifa = "08" });
        detalle.DetalleFacturaProformaCodigos.Add(new DetalleFacturaProformaCodigoDTO { IdFacturaProforma = 7, NumeroLinea = 1, Tipo = "04" });
        detalle.FacturaProformaDescuentos.Add(new FacturaProformaDescuentoDTO { IdFacturaProforma = 7, IdFacturaProformaDescuento = 3, MontoDescuento = 10m });
        var proforma = new FacturaProformaDTO { IdFacturaProforma = 7 };
        proforma.DetalleFacturaProformas.Add(detalle);

        proforma.ClonarPedidoLocal();

        Assert.Equal(0, proforma.IdFacturaProforma);
        Assert.Equal(0, detalle.IdFacturaProforma);
        Assert.Equal(0, detalle.ImpuestoFacturaProformas.Single().IdFacturaProforma);
        Assert.Equal(0, detalle.DetalleFacturaProformaCodigos.Single().IdFacturaProforma);
        // For discounts, both the discount's own id and its proforma id are reset.
        Assert.Equal((0, 0L), (detalle.FacturaProformaDescuentos.Single().IdFacturaProformaDescuento, detalle.FacturaProformaDescuentos.Single().IdFacturaProforma));
    }
}
