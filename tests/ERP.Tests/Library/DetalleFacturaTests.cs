using ERP_Frontend.Shared.DTOs;
using Xunit;

namespace ERP.Tests.Library;

public class DetalleFacturaTests
{
    [Fact]
    public void Cantidad_ScalesALineWithTwoDiscountsOnce()
    {
        var line = new DetalleFacturaDTO { Cantidad = 1, PrecioUnitario = 1000m };
        line.FacturaDescuentos.Add(new FacturaDescuentoDTO { MontoDescuento = 100m, NaturalezaDescuento = "Promo" });
        line.FacturaDescuentos.Add(new FacturaDescuentoDTO { MontoDescuento = 50m, NaturalezaDescuento = "Cliente" });

        line.Cantidad = 2;

        Assert.Equal(new[] { 200m, 100m }, line.FacturaDescuentos.Select(x => x.MontoDescuento));
        Assert.Equal(300m, line.MontoDescuento);
    }
}
