using ERP_Frontend.Shared.Constants;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.Constants
{
    /// <summary>
    /// Built-in scale barcode layouts. The list is shared and its items are mutable, so changes
    /// affect every caller.
    /// </summary>
    public static class BarcodeFormat
    {
        public static List<BarcodeSettings> Barcodes { get; } = new List<BarcodeSettings>()
        {
            new BarcodeSettings
            {
                // Digit positions of format 1: five product digits start at position 2 and five
                // weight digits start at position 7. With the 1000 divisor, weight digits 01250
                // give 1.25.
                IdBarcodeSettings = 1,
                Nombre = "Código de Producto y Peso",
                InicioCodigoProducto = 2,
                LongitudCodigoProducto = 5,
                InicioPesoProducto = 7,
                LongitudPesoProducto = 5,
                DivisorPeso = 1000,
                IncluyePeso = true,
                IncluyePrecioTotal = false
            },
            new BarcodeSettings
            {
                IdBarcodeSettings = 2,
                Nombre = "Código de Producto y Precio Total",
                InicioCodigoProducto = 2,
                LongitudCodigoProducto = 5,
                InicioPrecioTotal = 7,
                LongitudPrecioTotal = 5,
                IncluyePeso = false,
                IncluyePrecioTotal = true
            },
            new BarcodeSettings
            {
                IdBarcodeSettings = 3,
                Nombre = "Código de Producto y Peso (12 dígitos)",
                InicioCodigoProducto = 1,
                LongitudCodigoProducto = 5,
                InicioPesoProducto = 6,
                LongitudPesoProducto = 5,
                DivisorPeso = 1000,
                IncluyePeso = true,
                LongitudCodigoBarras=12
            }
        };
    }
}
