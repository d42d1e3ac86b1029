/*
 * Pricing and invoicing arithmetic for products and for an assortment's detail lines. Each
 * Calcular method deserializes the same JSON array of line DTOs and adds up SubTotalSurtido,
 * MontoTotalSurtido or discount amounts. ComputeProductType splits lines between products and
 * services, and EsGravado, ComputeExento and ComputeNoSujeta split them by tax kind. Tax helpers
 * read rates from LocalResources, either from the tarifaImpuesto list or from the tarifaImpuestos
 * map keyed by tariff id. The margin, ROI and barcode helpers depend only on their arguments.
 */
using ERP_Frontend.Shared.Constants;
using ERP_Frontend.Shared.DTOs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP_Frontend.Shared.Utilities
{
    public static class ProductExtensions
    {
        /// <summary>
        /// Classifies by the first character only: digits 0 to 4 give 1 and digits 5 to 9 give 2,
        /// which the callers below count as product and service, as CABYS splits goods and services.
        /// Null, blank or non-digit input is logged and gives 2, so a line without a code lands with
        /// services. Example: a code starting with 3 gives 1, and one starting with 8 gives 2.
        /// </summary>
        public static int ComputeProductType(this string codigoCabys)
        {
            if (string.IsNullOrWhiteSpace(codigoCabys))
            {
                Console.WriteLine("El string no puede ser nulo o vacío.", nameof(codigoCabys));
                return 2;
            }

            char primerCaracter = codigoCabys[0];
            
            if (!char.IsDigit(primerCaracter))
            {
                Console.WriteLine("El string debe comenzar con un número.", nameof(codigoCabys));
                return 2;
            }

            // char.IsDigit also accepts non-ASCII digits such as U+0663, whose distance from '0'
            // is far above 9. Such input skips both ranges and reaches the final return of 2.
            int digito = primerCaracter - '0';

            if (digito >= 0 && digito <= 4)
                return 1;
            else if (digito >= 5 && digito <= 9)
                return 2;

            Console.WriteLine("No se pudo evaluar el string.", nameof(codigoCabys));
            return 2;
        }

        /// <summary>
        /// Anything not exempt and not non-subject counts as taxed, including an id no table knows.
        /// </summary>
        public static bool EsGravado(this string idTarifaImpuesto) =>
            !(ComputeExento(idTarifaImpuesto) || ComputeNoSujeta(idTarifaImpuesto));

        /// <summary>
        /// Both checks are exact string matches, so a padded or otherwise formatted id falls into
        /// the taxed case.
        /// </summary>
        public static bool ComputeExento(this string idTarifaImpuesto) =>
            idTarifaImpuesto == "10";

        public static bool ComputeNoSujeta(this string idTarifaImpuesto) =>
            idTarifaImpuesto == "01" || idTarifaImpuesto == "11";

        /// <summary>
        /// Sums SubTotalSurtido of taxed lines, split by product type. A line is taxed when at
        /// least one of its tax entries has a code that EsGravado accepts. Lines with a null or
        /// empty tax list add nothing here. Example: a line with CABYS starting 2, subtotal 100 and
        /// tax code "08", plus a line with CABYS starting 5, subtotal 40 and tax code "10", give
        /// (100, 0).
        /// </summary>
        public static (decimal TotalProductosGravados, decimal TotalServiciosGravados) CalcularMontosSurtidoPorTipo(this string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return (0, 0);

            try
            {
                // Property names match case-insensitively, so camelCase JSON still fills the DTO.
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return (0, 0);

                decimal totalProductosGravados = 0;
                decimal totalServiciosGravados = 0;

                foreach (var linea in lineasDetalle)
                {
                    var tipoProducto = ComputeProductType(linea.CodigoCABYSSurtido ?? "");
                    // Each sibling method tests only its own codes, so a line whose taxes mix
                    // codes can count both here and in the exempt or non-subject totals.
                    bool esGravada = linea.Impuestos != null && 
                        linea.Impuestos.Any(i => !string.IsNullOrEmpty(i.CodigoTarifaIVASurtido) && EsGravado(i.CodigoTarifaIVASurtido));
                    // Un producto es gravado si tiene al menos un impuesto y alguno no es exento ni no sujeto
                    
                    // Solo contar productos gravados (no exentos, no no sujetos)
                    if (esGravada)
                    {
                        if (tipoProducto == 1) // Producto
                        {
                            totalProductosGravados += linea.SubTotalSurtido;
                        }
                        else // Servicio (tipoProducto == 2)
                        {
                            totalServiciosGravados += linea.SubTotalSurtido;
                        }
                    }
                }

                return (totalProductosGravados, totalServiciosGravados);
            }
            catch
            {
                // Any exception is swallowed and reported as zero totals, including malformed JSON
                // or a value that is not an array. Callers therefore cannot tell bad input from an
                // empty assortment.
                return (0, 0);
            }
        }

        /// <summary>
        /// Makes the same pass as the taxed totals but counts lines with a tax code of "10", and
        /// also lines with no tax entries at all. Example: a service line with subtotal 50 and an
        /// empty Impuestos array adds 50 to the second total.
        /// </summary>
        public static (decimal TotalProductosExentos, decimal TotalServiciosExentos) CalcularMontosSurtidoExentosPorTipo(this string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return (0, 0);

            try
            {
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return (0, 0);

                decimal totalProductosExentos = 0;
                decimal totalServiciosExentos = 0;

                foreach (var linea in lineasDetalle)
                {
                    var tipoProducto = ComputeProductType(linea.CodigoCABYSSurtido ?? "");
                    bool esExenta = linea.Impuestos != null && 
                        linea.Impuestos.Any(i => !string.IsNullOrEmpty(i.CodigoTarifaIVASurtido) && ComputeExento(i.CodigoTarifaIVASurtido));

                    // This override runs after the code test, so a missing or empty tax list
                    // always makes the line exempt.
                    if (linea.Impuestos == null || !linea.Impuestos.Any())
                    {
                        esExenta = true;
                    }

                    if (esExenta)
                    {
                        if (tipoProducto == 1) // Producto
                        {
                            totalProductosExentos += linea.SubTotalSurtido;
                        }
                        else // Servicio (tipoProducto == 2)
                        {
                            totalServiciosExentos += linea.SubTotalSurtido;
                        }
                    }
                }

                return (totalProductosExentos, totalServiciosExentos);
            }
            catch
            {
                return (0, 0);
            }
        }

        /// <summary>
        /// Counts lines with any tax code "01" or "11". Unlike the exempt sum, it leaves out lines
        /// with no taxes.
        /// </summary>
        public static (decimal TotalProductosNoSujetos, decimal TotalServiciosNoSujetos) CalcularMontosSurtidoNoSujetosPorTipo(this string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return (0, 0);

            try
            {
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return (0, 0);

                decimal totalProductosNoSujetos = 0;
                decimal totalServiciosNoSujetos = 0;

                foreach (var linea in lineasDetalle)
                {
                    var tipoProducto = ComputeProductType(linea.CodigoCABYSSurtido ?? "");
                    bool esNoSujeta = linea.Impuestos != null && 
                        linea.Impuestos.Any(i => !string.IsNullOrEmpty(i.CodigoTarifaIVASurtido) && ComputeNoSujeta(i.CodigoTarifaIVASurtido));

                    if (esNoSujeta)
                    {
                        if (tipoProducto == 1) // Producto
                        {
                            totalProductosNoSujetos += linea.SubTotalSurtido;
                        }
                        else // Servicio (tipoProducto == 2)
                        {
                            totalServiciosNoSujetos += linea.SubTotalSurtido;
                        }
                    }
                }

                return (totalProductosNoSujetos, totalServiciosNoSujetos);
            }
            catch
            {
                return (0, 0);
            }
        }

        /// <summary>
        /// Flattens every line's Descuentos list, skipping lines where it is null, and adds
        /// MontoDescuentoSurtido. Example: discounts 5 and 2.5 on one line and 10 on another sum to
        /// 17.5.
        /// </summary>
        public static decimal CalcularSumaDescuentosSurtido(string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return 0;

            try
            {
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return 0;

                return lineasDetalle
                    .Where(c => c.Descuentos != null)
                    .SelectMany(c => c.Descuentos)
                    .Sum(d => d.MontoDescuentoSurtido);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Adds SubTotalSurtido over all lines, whatever their tax kind or type; the
        /// MontoTotalSurtido sum below works the same way.
        /// </summary>
        public static decimal CalcularSumaSubTotalSurtido(string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return 0;

            try
            {
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return 0;

                return lineasDetalle.Sum(c => c.SubTotalSurtido);
            }
            catch
            {
                return 0;
            }
        }

        public static decimal CalcularSumaMontoTotalSurtido(string detalleSurtidosJson)
        {
            if (string.IsNullOrEmpty(detalleSurtidosJson))
                return 0;

            try
            {
                var lineasDetalle = System.Text.Json.JsonSerializer.Deserialize<List<LineaDetalleSurtidoDTO>>(detalleSurtidosJson, new System.Text.Json.JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                });

                if (lineasDetalle == null || !lineasDetalle.Any())
                    return 0;

                return lineasDetalle.Sum(c => c.MontoTotalSurtido);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Calcula el porcentaje de descuento sobre un subtotal
        /// </summary>
        public static decimal CompoundDiscountPercentage(decimal montoDescuento, decimal subtotal)
        {
            // Example: a discount of 15 on a subtotal of 200 gives 7.5. A zero subtotal returns 0
            // instead of throwing DivideByZeroException.
            if (subtotal == 0)
                return 0;

            return (montoDescuento * 100) / subtotal;
        }

        /// <summary>
        /// Calcula el monto de descuento aplicando un porcentaje a un monto total
        /// </summary>
        public static decimal CompoundDiscountAmount(this decimal porcentaje, decimal montoTotal)
        {
            if (montoTotal == 0)
                return 0;
            
            // Undoes the percentage above: 7.5 percent of 200 gives 15.
            return (porcentaje / 100) * montoTotal;
        }

        /// <summary>
        /// Calcula el precio cobrado sin impuestos
        /// </summary>
        public static decimal getPriceWithNoTaxes(this decimal precioConImpuestos, string IdTarifaImpuesto)
        {
            // Obtener el porcentaje de impuesto
            var tarifaImpuesto = LocalResources.tarifaImpuesto
                .Where(x => x.IdTarifaImpuesto == IdTarifaImpuesto)
                .Select(x => x.Porcentaje)
                .FirstOrDefault();

            // The rate comes from the first LocalResources.tarifaImpuesto entry whose id matches.
            // With no match, FirstOrDefault gives 0 and the price comes back unchanged. Example:
            // 113 at a 13 percent rate is divided by 1.13 to give 100.
            if (tarifaImpuesto > 0)
            {
                // Calcular el divisor: 1 + (porcentaje / 100)
                decimal divisor = (tarifaImpuesto / 100) + 1;

                // Calcular el resultado: Precio / divisor
                return precioConImpuestos / divisor;
            }

            return precioConImpuestos;
        }

        /// <summary>
        /// Calcula el precio cobrado con impuestos
        /// </summary>
        public static decimal getPriceWithTaxes(decimal precioSinImpuesto, string IdTarifaImpuesto)
        {
            // Obtener el porcentaje de impuesto
            var tarifaImpuesto = LocalResources.tarifaImpuesto
                .Where(x => x.IdTarifaImpuesto == IdTarifaImpuesto)
                .Select(x => x.Porcentaje)
                .FirstOrDefault();

            // Uses the same list lookup as getPriceWithNoTaxes and reverses it: 100 at 13 percent
            // gives 113.
            if (tarifaImpuesto > 0)
            {
                return compoundPriceWithTaxes(precioSinImpuesto,tarifaImpuesto);
            }

            return precioSinImpuesto;
        }

        /// <summary>
        /// Calcula el precio cobrado con impuestos
        /// </summary>
        public static decimal compoundPriceWithTaxes(this decimal price, decimal taxesPercentage)
        {
            // Rates of zero or below leave the price as is.
            return taxesPercentage > 0
                ? price + (price * (taxesPercentage / 100))
                : price;
        }

        /// <summary>
        /// Calcula el precio cobrado con impuestos
        /// </summary>
        public static decimal compoundPriceWithTaxes(this decimal price, ICollection<ProductoImpuestoDTO> productoImpuestos)
        {
            // Only the first tax entry's id is used, so any further taxes on the product are not
            // added here. A null or empty collection, or a first entry without an id, returns the
            // price unchanged. The rate comes from the tarifaImpuestos map, not from the list that
            // getPriceWithTaxes reads.
            string IdTarifaImpuesto = productoImpuestos?.FirstOrDefault()?.IdTarifaImpuesto;
            if (string.IsNullOrEmpty(IdTarifaImpuesto))
            {
                return price;
            }
            return compoundPriceWithTaxes(price, LocalResources.tarifaImpuestos[IdTarifaImpuesto]);
        }

        public static decimal CompoundTaxes(decimal price, List<ProductoImpuestoDTO> productoImpuesto)
        {
            // Distinct stops a tariff id listed twice from being charged twice, and entries
            // without an id are dropped. If none remain, the tax is 0.
            List<string> idTarifasImpuesto = productoImpuesto
                .Where(x => !string.IsNullOrEmpty(x.IdTarifaImpuesto))
                .Select(x => x.IdTarifaImpuesto)
                .Distinct()
                .ToList();

            if (idTarifasImpuesto.Count == 0)
            {
                return 0;
            }

            return CompoundTaxes(price, idTarifasImpuesto);
        }

        /// <summary>
        /// Returns only the tax amount, not price plus tax. Each rate is applied to the same base
        /// price and the results are added, not compounded: 100 with rates 13 and 1 gives 13 + 1 =
        /// 14.
        /// </summary>
        public static decimal CompoundTaxes(decimal price, List<string> idTarifasImpuesto)
        {
            decimal Suma = 0;

            if (idTarifasImpuesto.Count == 0)
            {
                return Suma;
            }

            foreach (string IdTarifaImpuesto in idTarifasImpuesto)
            {
                decimal TarifaImpuesto = 0;
                // An id missing from tarifaImpuestos leaves TarifaImpuesto at 0, so it adds
                // nothing. The coalescing keeps a null id out of the lookup key.
                LocalResources.tarifaImpuestos.TryGetValue(IdTarifaImpuesto ?? "", out TarifaImpuesto);
                Suma += compoundTaxes(price, TarifaImpuesto);
            }
            return Suma;
        }

        private static decimal compoundTaxes(decimal price, decimal taxesPercentage)
        {
            return taxesPercentage > 0
                ? (price * (taxesPercentage / 100))
                : 0;
        }

        /// <summary>
        /// Calcula el ROI desde un precio de costo
        /// </summary>
        public static decimal computeROI(decimal precioCosto, decimal precioVentaSinImpuestos)
        {
            // ROI is profit over cost: cost 80 and net price 100 give 25. A zero or negative cost
            // returns 0 rather than dividing by it.
            if (precioCosto <= 0)
                return 0;

            var utilidad = precioVentaSinImpuestos - precioCosto;

            return (utilidad / precioCosto) * 100;
        }

        /// <summary>
        /// Calcula la utilidad monetaria desde un precio de costo y un porcentaje de rentabilidad
        /// </summary>
        public static decimal computeUtilidadMonto(decimal precioCosto, decimal utilidadPorcentaje)
        {
            if (precioCosto <= 0)
                return 0;

            // Gives the profit amount for a percentage over cost: cost 80 at 25 gives 20.00.
            // Math.Round on decimal rounds midpoints to even, so 0.125 becomes 0.12.
            return Math.Round((precioCosto / 100) * utilidadPorcentaje, 2);
        }

        /// <summary>
        /// Calcula el porcentaje de margen desde un precio de costo y el precio venta sin impuestos
        /// </summary>
        public static decimal computeMargen(decimal precioCosto, decimal precioVentaSinImpuestos)
        {
            // Margin is profit over the selling price, not over cost: cost 80 and price 100 give
            // 20. A selling price at or below zero returns 0.
            if (precioVentaSinImpuestos <= 0)
                return 0;

            var utilidad = precioVentaSinImpuestos - precioCosto;
            return (utilidad / precioVentaSinImpuestos) * 100;
        }

        /// <summary>
        /// Calcula la utilidad monetaria desde un porcentaje de margen
        /// </summary>
        public static decimal computeUtilidadMontoFromMargen(decimal precioCosto, decimal margenPorcentaje)
        {
            // Rebuilds the price as cost / (1 - margin/100) and returns price minus cost. Example:
            // cost 80 at margin 20 gives price 100 and profit 20.00. A margin of 100 or more would
            // make the divisor zero or negative, so it returns 0.
            if (precioCosto <= 0 || margenPorcentaje >= 100)
                return 0;

            decimal precioVenta = precioCosto / (1 - (margenPorcentaje / 100));
            return Math.Round(precioVenta - precioCosto, 2);
        }

        /// <summary>
        /// Convierte ROI a margen
        /// </summary>
        public static decimal convertROIToMargen(decimal roi)
        {
            if (roi <= 0)
                return 0;

            // Example: ROI 25 gives 25 / 1.25 = 20, the same margin that cost 80 and price 100
            // give; convertMargenToROI undoes it.
            return roi / (1 + (roi / 100));
        }

        /// <summary>
        /// Convierte margen a ROI
        /// </summary>
        public static decimal convertMargenToROI(decimal margen)
        {
            // Example: margin 20 gives 20 / 0.8 = 25. The upper bound of 100 keeps the divisor
            // above zero.
            if (margen <= 0 || margen >= 100)
                return 0;

            return margen / (1 - (margen / 100));
        }

        /// <summary>
        /// Splits a scale barcode at the fixed offsets given in barcodeSettings. Example with
        /// length 13, product code at 2 for 5, weight at 7 for 5 and divisor 1000: "2000123012505"
        /// gives Code "123" after leading zeros are trimmed, Units 1250 and Weight 1.25.
        /// </summary>
        public static ProductCodeInfo getCodeAndWeight(string barcode, BarcodeSettings barcodeSettings)
        {
            // A barcode shorter than the configured length comes back whole as the code, with
            // Units and Weight 1 and ValidConversion false.
            if (barcode.Length < barcodeSettings.LongitudCodigoBarras)
            {
                Console.WriteLine("El código de barras es más corto que el formato especificado.");
                return new ProductCodeInfo { 
                    Barcode = barcode, 
                    Units = 1, 
                    Code = barcode, 
                    Weight = 1,
                    ValidConversion = false 
                };
            }

            // Substring throws ArgumentOutOfRangeException if an offset plus its length runs past
            // the barcode. A code of all zeros trims to an empty string.
            string productCode = barcode.Substring(
                barcodeSettings.InicioCodigoProducto, 
                barcodeSettings.LongitudCodigoProducto
            ).TrimStart('0');

            decimal productUnits = 1m;
            // Weight stays 0 when the format carries neither a weight nor a total price.
            decimal productWeight = 0m;
            if (barcodeSettings.IncluyePeso)
            {
                var productUnitsText = barcode.Substring(
                    barcodeSettings.InicioPesoProducto, 
                    barcodeSettings.LongitudPesoProducto
                );
                // decimal.Parse uses the current culture and throws FormatException on non-numeric
                // text. Units keeps the raw number read, and Weight is that number over
                // DivisorPeso.
                productUnits = decimal.Parse(productUnitsText);
                productWeight = productUnits / barcodeSettings.DivisorPeso; 
            }

            decimal productTotalPriceAmount = 0m;
            if (barcodeSettings.IncluyePrecioTotal)
            {
                var productTotalPriceAmountText = barcode.Substring(
                    barcodeSettings.InicioPrecioTotal, 
                    barcodeSettings.LongitudPrecioTotal
                );
                // When a total price is present, Weight is forced to 1 even if a weight was read;
                // Units still holds the weight digits.
                productTotalPriceAmount = decimal.Parse(productTotalPriceAmountText);
                productWeight = 1; // 'Si incluye precio total, el peso es 1 porque asi entra a la l´gica de importacion desde archivos ´
            }

            return new ProductCodeInfo 
            { 
                Barcode = barcode, 
                Units = productUnits, 
                Code = productCode, 
                Weight = productWeight,
                ValidConversion = true,
                TotalPriceAmount = productTotalPriceAmount
            };
        }

        public static decimal precioCostoReal(decimal precioCosto, decimal montoDescuentoUnitario, string IdTipoManejoDescuentos)
        {

            //Determina el costo real segun el tipo de manejo de descuentos
            //Si el manejo es 'ANTES', el costo real es el precio de costo menos el monto de descuento unitario
            if (IdTipoManejoDescuentos == "02")
            {
                // Example: cost 100 with a unit discount of 10 gives 90. Any other handling code,
                // including null, returns the cost unchanged.
                return  precioCosto - montoDescuentoUnitario;
            } else
            {
                return precioCosto;
            }

        }
    }

    /// <summary>
    /// Carries the result of getCodeAndWeight. When ValidConversion is false the other fields only
    /// echo the barcode, and TotalPriceAmount stays 0 unless the format includes a total price.
    /// </summary>
    public class ProductCodeInfo
    {
        public decimal Weight { get; set; }
        public decimal Units { get; set; }
        public string? Barcode { get; set; } = null;
        public string? Code { get; set; } = null;
        public decimal TotalPriceAmount { get; set; }
        public bool ValidConversion { get; set; }
    }
}
