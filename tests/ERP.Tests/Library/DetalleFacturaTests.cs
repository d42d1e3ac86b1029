/*
 * Exercises the derived amounts of invoice lines. Changing Cantidad rescales the stored discounts,
 * an assortment's JSON detail drives the per-rate tax, and the invoice's not-subject totals come
 * from each assortment part times the line quantity.
 */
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

        // Going from 1 to 2 doubles each discount, so 100 becomes 200 and 50 becomes 100; the
        // line's MontoDescuento is their sum, 300, not doubled again.
        line.Cantidad = 2;

        Assert.Equal(new[] { 200m, 100m }, line.FacturaDescuentos.Select(x => x.MontoDescuento));
        Assert.Equal(300m, line.MontoDescuento);
    }

    /// <summary>
    /// Per-unit tax of an assortment split over two rate codes: 130 under "08" and 20 under "04".
    /// </summary>
    private const string TwoRatesAssortment = """[{"CodigoCABYSSurtido":"2310100000000","Impuestos":[{"CodigoTarifaIVASurtido":"08","MontoImpuestoSurtido":130}]},""" +
        """{"CodigoCABYSSurtido":"2310100000001","Impuestos":[{"CodigoTarifaIVASurtido":"04","MontoImpuestoSurtido":20}]}]""";

    [Fact]
    public void ImpuestoNeto_OfAnAssortment_SplitsItsTaxByRate_AndTakesOffTheExoneration()
    {
        var line = new DetalleFacturaDTO { Cantidad = 2, PrecioUnitario = 1500m, DetalleSurtidos = TwoRatesAssortment };
        line.ImpuestoFacturas.Add(new ImpuestoFacturaDTO { CodigoTarifa = "08", Tarifa = 13m });
        line.ImpuestoFacturas.Add(new ImpuestoFacturaDTO { CodigoTarifa = "04", Tarifa = 4m, MontoExoneracion = 10m });

        // With Cantidad 2 the rates carry 2 x 130 = 260 and 2 x 20 = 40; the net tax is 260 + 40
        // minus the 10 exoneration on "04", which gives 290.
        Assert.Equal(290m, line.ImpuestoNeto);
        Assert.Equal(new decimal?[] { 260m, 40m }, line.ImpuestoFacturas.Select(x => x.Monto));
    }

    [Fact]
    public void NoSujetoTotals_CountAnAssortmentTimesItsQuantity()
    {
        var factura = new FacturaDTO();
        factura.DetalleFacturas.Add(new DetalleFacturaDTO
        {
            Codigo = "2310100000000", UnidadMedida = "Unid", Cantidad = 2, PrecioUnitario = 500m,
            DetalleSurtidos = """[{"CodigoCABYSSurtido":"2310100000000","SubTotalSurtido":300,"Impuestos":[{"CodigoTarifaIVASurtido":"01"}]},""" +
                """{"CodigoCABYSSurtido":"8111000100001","SubTotalSurtido":200,"Impuestos":[{"CodigoTarifaIVASurtido":"01"}]}]"""
        });

        // Both parts carry rate code "01". The first CABYS code counts as goods and the second as
        // a service, so goods total 2 x 300 = 600 and services total 2 x 200 = 400.
        Assert.Equal((600m, 400m), (factura.TotalMercNoSujeta, factura.TotalServNoSujeto));
    }
}
