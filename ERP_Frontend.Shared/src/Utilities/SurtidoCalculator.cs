/*
 * Splits the billed price of a bundle across its active components so the component totals
 * reproduce the package subtotal, then spreads any discount and works out VAT for each component.
 * GenerarDetalleSurtido runs the whole path. It takes tax out of each component's price and scales
 * every component by one shared ratio to the package's taxless subtotal. It then allocates the
 * discount by share, builds one LineaDetalleSurtidoDTO per component and serializes the list. The
 * private helpers supply the taxless price, the rate lookup, the weighted average rate and the tax
 * entries; the serializer options are the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using ERP_Frontend.Shared.DTOs;

namespace ERP_Frontend.Shared.Utilities;

/// <summary>
/// Calculadora de surtido para paquetes
///
/// Calcula la distribución de precios entre los componentes del paquete
/// para que la suma de los surtidos coincida exactamente con lo facturado.
/// </summary>
public static class SurtidoCalculator
{
    /// <summary>
    /// A null naming policy writes the DTO property names exactly as declared, and the output is
    /// compact rather than indented.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNamingPolicy = null,
        WriteIndented = false
    };

    /// <summary>
    /// Genera el detalle de surtido para un paquete
    /// </summary>
    /// <param name="componentes">Lista de componentes del paquete</param>
    /// <param name="cantidadFacturada">Cantidad de paquetes facturados</param>
    /// <param name="precioUnitarioPaquete">Precio unitario del paquete CON impuestos (si 0, usa suma de componentes)</param>
    /// <param name="montoDescuento">Monto total del descuento</param>
    /// <param name="codigoDescuento">Código del descuento (01-99)</param>
    /// <param name="naturalezaDescuento">Descripción del descuento</param>
    /// <returns>JSON y totales del detalle de surtido</returns>
    public static DetalleSurtidoResult GenerarDetalleSurtido(
        List<ProductoLineaPaqueteDTO> componentes,
        decimal cantidadFacturada,
        decimal precioUnitarioPaquete = 0,
        decimal montoDescuento = 0,
        string codigoDescuento = null,
        string naturalezaDescuento = null,
        decimal porcentajeDescuento = 0)
    {
        // Returns null when the list is null or no component is both valid and not deleted, so
        // callers must handle a null result.
        if (componentes == null || !componentes.Any(c => c.validLine && !c.Eliminado))
            return null;

        var componentesActivos = componentes.Where(c => c.validLine && !c.Eliminado).ToList();

        // Paso 1: Calcular precios sin impuestos de cada componente ORIGINAL
        var componentesOriginales = new List<(ProductoLineaPaqueteDTO Componente, decimal PrecioSinImpuestos, decimal SubTotalOriginal, decimal TarifaBase)>();
        decimal sumaSubTotalOriginal = 0;

        // Step 1 example: component A has Cantidad 2 at 113 with tax and a rate of 13, which gives
        // 100 without tax and a subtotal of 200. Component B has Cantidad 1 at 50 untaxed, giving
        // 50. The sum is 250 for one billed package.
        foreach (var comp in componentesActivos)
        {
            decimal cantidadComponente = comp.Cantidad * cantidadFacturada;
            decimal precioSinImpuestos = CalcularPrecioSinImpuestos(
                comp.PrecioUnitarioConImpuestos,
                comp.FactorIva,
                comp.IdTarifaImpuesto
            );
            decimal subTotalOriginal = cantidadComponente * precioSinImpuestos;
            decimal tarifaBase = ObtenerTarifaPorcentaje(comp.IdTarifaImpuesto);

            componentesOriginales.Add((comp, precioSinImpuestos, subTotalOriginal, tarifaBase));
            sumaSubTotalOriginal += subTotalOriginal;
        }

        if (!componentesOriginales.Any()) return null;

        // Paso 2: Calcular el subtotal total del paquete
        decimal subtotalPaqueteTotal;

        // When a package price is given, the total with tax is divided by one plus the weighted
        // average rate. In the example the average is (13×200 + 0×50)/250 = 10.4, so a price of
        // 220.80 gives 220.80/1.104 = 200. With no package price the component sum is used and the
        // ratio below becomes 1.
        if (precioUnitarioPaquete > 0)
        {
            decimal tarifaPonderada = CalcularTarifaPromedioPonderada(componentesOriginales);
            decimal montoTotalPaquete = precioUnitarioPaquete * cantidadFacturada;
            subtotalPaqueteTotal = tarifaPonderada > 0
                ? montoTotalPaquete / (1 + tarifaPonderada / 100m)
                : montoTotalPaquete;
        }
        else
        {
            subtotalPaqueteTotal = sumaSubTotalOriginal;
        }

        // Paso 3: Calcular proporciones sin redondear
        decimal proporcion = sumaSubTotalOriginal > 0
            ? subtotalPaqueteTotal / sumaSubTotalOriginal
            : 1;

        // Paso 4: Obtener subtotales de componentes y calcular total sin descuento
        // Ya no se redondean por línea; el redondeo se hace solo al final contra el total documento
        decimal sumaSubTotalComponentes = 0;
        var subtotalesComponentes = new List<decimal>();

        // Each component keeps its own taxless price scaled by the shared ratio, 200/250 = 0.8 in
        // the example. So A becomes 160 and B becomes 40, which add up to the package subtotal of
        // 200 before any rounding.
        foreach (var (comp, precioSinImpuestos, _, _) in componentesOriginales)
        {
            decimal cantidadComponente = comp.Cantidad * cantidadFacturada;
            decimal subTotalSurtido = cantidadComponente * (precioSinImpuestos * proporcion);
            subtotalesComponentes.Add(subTotalSurtido);
            sumaSubTotalComponentes += subTotalSurtido;
        }

        // Calcular monto de descuento: usar porcentaje sobre el total pre-descuento
        // Esto guarda siempre el porcentaje correcto sin importar redondeos intermedios
        // Si no hay porcentaje, usar el monto como viene
        decimal montoDescuentoFinal = montoDescuento;
        // A positive percentage replaces the passed amount with the compound discount worked out
        // on the pre-discount total; otherwise montoDescuento is used as given.
        if (porcentajeDescuento > 0 && sumaSubTotalComponentes > 0)
        {
            // Usar descuento compuesto a partir del porcentaje
            montoDescuentoFinal = ProductExtensions.CompoundDiscountAmount(porcentajeDescuento, sumaSubTotalComponentes);
        }

        var lineas = new List<LineaDetalleSurtidoDTO>();
        decimal sumaMontoTotalSurtido = 0, sumaSubTotalSurtidoNeto = 0, sumaImpuestosSurtido = 0, sumaDescuentosSurtido = 0;
        int indice = 0;

        foreach (var (comp, precioSinImpuestos, _, tarifaBase) in componentesOriginales)
        {
            decimal cantidad = comp.Cantidad * cantidadFacturada;
            decimal subTotalSurtido = subtotalesComponentes[indice];
            decimal precioUnitarioSurtido = precioSinImpuestos * proporcion;

            decimal descuentoLinea = 0;
            List<DescuentoSurtidoDTO> descuentosLinea = null;

            if (montoDescuentoFinal > 0 && sumaSubTotalComponentes > 0)
            {
                // Each line takes its subtotal's share of the total: a discount of 20 gives A
                // 20×160/200 = 16 and B 4. The share is rounded to 5 decimals and capped at the
                // line subtotal, so a line's net amount never goes below zero.
                descuentoLinea = Math.Round(montoDescuentoFinal * (subTotalSurtido / sumaSubTotalComponentes), 5);

                // No puede ser mayor al subtotal
                if (descuentoLinea > subTotalSurtido)
                    descuentoLinea = subTotalSurtido;

                // Generar descuentos solo si hay un monto real (> 0)
                if (descuentoLinea > 0)
                {
                    // A missing code defaults to "99", and only code "99" carries descriptive
                    // text, which itself defaults to "Descuento".
                    var codigoDesc = codigoDescuento ?? "99";
                    descuentosLinea = new List<DescuentoSurtidoDTO>
                    {
                        new DescuentoSurtidoDTO
                        {
                            MontoDescuentoSurtido = descuentoLinea,
                            CodigoDescuentoSurtido = codigoDesc,
                            DescuentoSurtidoOtros = codigoDesc == "99"
                                ? (naturalezaDescuento ?? "Descuento")
                                : null
                        }
                    };
                }
            }

            decimal subTotalNeto = subTotalSurtido - descuentoLinea;
            // Tax is computed on the discounted subtotal: A's 160 − 16 = 144 at 13 gives 18.72.
            // BaseImponible is filled only when a tax entry exists.
            var impuestos = GenerarImpuestosSurtido(comp.IdTarifaImpuesto, comp.FactorIva, subTotalNeto);
            decimal? baseImponible = impuestos?.Any() == true ? subTotalNeto : null;

            // MontoTotalSurtido is summed before discount and SubTotalSurtido after it, so
            // SumaMontoTotalSurtido − SumaDescuentosSurtido equals SumaSubTotalSurtido exactly.
            sumaMontoTotalSurtido += subTotalSurtido;
            sumaSubTotalSurtidoNeto += subTotalNeto;
            sumaDescuentosSurtido += descuentoLinea;

            if (impuestos != null)
                sumaImpuestosSurtido += impuestos.Sum(i => i.MontoImpuestoSurtido);

            // CantidadSurtido stores the per-package component quantity, while the amounts cover
            // all billed packages. The description is cut to 200 characters.
            lineas.Add(new LineaDetalleSurtidoDTO
            {
                CodigoCABYSSurtido    = comp.CodigoCabys,
                TipoSurtido           = "01",
                CodigoSurtido         = comp.CodigoProducto,
                CantidadSurtido       = comp.Cantidad,
                UnidadMedidaSurtido         = comp.UnidadMedida,
                UnidadMedidaComercialSurtido = null,
                DetalleSurtido        = TruncateString(comp.Descripcion, 200),
                PrecioUnitarioSurtido = precioUnitarioSurtido,
                MontoTotalSurtido     = subTotalSurtido,
                SubTotalSurtido       = subTotalNeto,
                BaseImponibleSurtido  = baseImponible,
                Impuestos             = impuestos,
                Descuentos            = descuentosLinea
            });

            indice++;
        }

        var jsonDetalleSurtido = JsonSerializer.Serialize(lineas, _jsonOptions);
        return new DetalleSurtidoResult
        {
            JsonDetalleSurtido      = jsonDetalleSurtido,
            SumaMontoTotalSurtido   = sumaMontoTotalSurtido,
            SumaSubTotalSurtido     = sumaSubTotalSurtidoNeto,
            SumaImpuestosSurtido    = sumaImpuestosSurtido,
            SumaDescuentosSurtido   = sumaDescuentosSurtido
        };
    }

    /// <summary>
    /// Calcula el precio unitario SIN impuestos desde un precio CON impuestos
    /// </summary>
    private static decimal CalcularPrecioSinImpuestos(decimal precioConImpuestos, decimal? factorIva, string idTarifaImpuesto)
    {
        // Si tenemos factor IVA directo, usarlo
        if (factorIva.HasValue && factorIva.Value > 0)
        {
            // FactorIva is a fraction (0.13 for 13%) and takes precedence over the rate table; the
            // result is rounded to 5 decimals.
            return Math.Round(precioConImpuestos / (1 + factorIva.Value), 5);
        }

        // Si no, calcular desde la tarifa
        decimal tarifa = ObtenerTarifaPorcentaje(idTarifaImpuesto);
        // Table rates are percentages, so they are divided by 100 first. A missing or zero rate
        // leaves the price unchanged.
        if (tarifa > 0)
        {
            decimal factor = tarifa / 100m;
            return Math.Round(precioConImpuestos / (1 + factor), 5);
        }

        // Sin impuestos
        return precioConImpuestos;
    }

    /// <summary>
    /// Obtiene el porcentaje de tarifa desde el ID de tarifa
    /// </summary>
    private static decimal ObtenerTarifaPorcentaje(string idTarifaImpuesto)
    {
        // Null, empty or unknown codes give a rate of 0, which every caller here treats as
        // untaxed.
        if (string.IsNullOrEmpty(idTarifaImpuesto))
            return 0;

        // Buscar en tarifaImpuestos
        if (LocalResources.tarifaImpuestos.TryGetValue(idTarifaImpuesto, out decimal tarifa))
            return tarifa;

        return 0;
    }

    /// <summary>
    /// Genera los impuestos del detalle de surtido
    /// </summary>
    private static List<ImpuestoSurtidoDTO> GenerarImpuestosSurtido(
        string idTarifaImpuesto,
        decimal? factorIva,
        decimal baseImponible)
    {
        decimal tarifa = ObtenerTarifaPorcentaje(idTarifaImpuesto);
        
        // Untaxed components get null rather than an empty list, which leaves BaseImponibleSurtido
        // null on that line.
        if (tarifa <= 0)
            return null;

        decimal montoImpuesto = Math.Round(baseImponible * (tarifa / 100m), 5);

        // Mapear código de tarifa según Hacienda
        string codigoTarifa = idTarifaImpuesto; // Ya viene como "08", "01", etc.

        // CodigoTarifaIVASurtido repeats the component's rate code as given, and FactorIVA is
        // copied through; the amount above uses the table rate.
        var impuesto = new ImpuestoSurtidoDTO
        {
            CodigoImpuestoSurtido = "01", // 01 = IVA
            CodigoImpuestoOTROSurtido = null,
            CodigoTarifaIVASurtido = codigoTarifa,
            TarifaSurtido = tarifa,
            MontoImpuestoSurtido = montoImpuesto,
            FactorIVA = factorIva
        };

        return new List<ImpuestoSurtidoDTO> { impuesto };
    }

    /// <summary>
    /// Calcula la tarifa promedio ponderada por subtotal de los componentes del paquete.
    /// </summary>
    private static decimal CalcularTarifaPromedioPonderada(
        List<(ProductoLineaPaqueteDTO Componente, decimal PrecioSinImpuestos, decimal SubTotalOriginal, decimal TarifaBase)> componentesOriginales)
    {
        // Weights each rate by the component's original taxless subtotal. Returns 0 when that
        // total is not positive, which makes the caller skip the tax division.
        decimal totalSubtotal = componentesOriginales.Sum(c => c.SubTotalOriginal);
        if (totalSubtotal <= 0) return 0;

        decimal sumaPonderada = componentesOriginales.Sum(c => c.TarifaBase * c.SubTotalOriginal);
        return sumaPonderada / totalSubtotal;
    }

    /// <summary>
    /// Trunca un string a la longitud máxima permitida
    /// </summary>
    private static string TruncateString(string value, int maxLength)
    {
        // Null or empty input comes back unchanged; longer strings keep only their first maxLength
        // characters.
        if (string.IsNullOrEmpty(value))
            return value;

        return value.Length <= maxLength ? value : value.Substring(0, maxLength);
    }
}
