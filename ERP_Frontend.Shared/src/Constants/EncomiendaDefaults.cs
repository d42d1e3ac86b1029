namespace ERP_Frontend.Shared.Constants
{
    /// <summary>
    /// Constantes compartidas para el módulo de encomiendas.
    /// </summary>
    public static class EncomiendaDefaults
    {
        /// <summary>
        /// Código SHA del documento: 01=Factura, 02=Ticket, 03=Nota, 04=Nota Venta.
        /// Encomiendas siempre son Nota de Venta según su diseño.
        /// </summary>
        public const string IdTipoDocumento = "04";

        /// <summary>
        /// Condición de venta que se aplica por defecto en los comprobantes
        /// generados por el flujo de encomiendas.
        /// </summary>
        public const string CondicionVenta = "01"; // Contado

        /// <summary>
        /// Moneda estándar.
        /// </summary>
        public const string Moneda = "CRC";

        /// <summary>
        /// Valores por defecto para los campos operativos de Facturacion_Facturas
        /// que originalmente venían del POS pero el flujo de encomienda los deja en default.
        /// </summary>
        public const string FacturarA = "emisor";
        /// <summary>
        /// Default values for invoice columns that the parcel flow leaves at their defaults.
        /// </summary>
        public const string LugarPago = "Oficina";
        public const string IdMedioPago = "01"; // Efectivo
        /// <summary>
        /// Active status code written on parcel-generated invoices.
        /// </summary>
        public const int EstadoActiva = 1;
    }
}
