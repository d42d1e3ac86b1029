/*
 * Checks the decimal price extensions against a fixed rate table: adding a product's rate to a
 * price, taking a rate out of a taxed price, and a percentage discount of a total.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;
using Xunit;

namespace ERP.Tests.Library;

public class ProductExtensionsTests
{
    // "08" is a 13 % taxed rate; "10" is the exempt code (ProductExtensions.ComputeExento), at 0 %.
    public ProductExtensionsTests()
    {
        // LocalResources is static, so these tables are shared by everything in the process; xUnit
        // builds a new instance per test, so they are set again before each test.
        LocalResources.tarifaImpuestos = new Dictionary<string, decimal> { ["08"] = 13m, ["10"] = 0m };
        LocalResources.tarifaImpuesto = new[]
        {
            new TarifaImpuestoDTO { IdTarifaImpuesto = "08", Porcentaje = 13m, Estado = true, Descripcion = "Tarifa general 13%" },
            new TarifaImpuestoDTO { IdTarifaImpuesto = "10", Porcentaje = 0m, Estado = true, Descripcion = "Exento" },
        };
    }

    private static List<ProductoImpuestoDTO> Impuestos(string idTarifa) =>
        new() { new ProductoImpuestoDTO { IdTipoImpuesto = "01", IdTarifaImpuesto = idTarifa } };

    [Fact]
    public void CompoundPriceWithTaxes_AddsTheLineRate_AndLeavesAnExemptLineAsIs()
    {
        // 100 at 13 % gives 113; at the exempt "10" the price stays 100.
        Assert.Equal(113m, 100m.compoundPriceWithTaxes(Impuestos("08")));
        Assert.Equal(100m, 100m.compoundPriceWithTaxes(Impuestos("10")));
    }

    [Fact]
    public void GetPriceWithNoTaxes_TakesTheRateOut_AndLeavesAnExemptLineAsIs()
    {
        Assert.Equal(100m, 113m.getPriceWithNoTaxes("08"));
        Assert.Equal(113m, 113m.getPriceWithNoTaxes("10"));
    }

    [Fact]
    public void CompoundDiscountAmount_IsThePercentageOfTheTotal()
    {
        // 10 % of 113 is 11.3.
        Assert.Equal(11.3m, 10m.CompoundDiscountAmount(113m));
    }
}
