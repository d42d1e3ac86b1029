namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Resultado del análisis de clientes JALVOFEN desde Excel
    /// </summary>
    public class ClienteJalvofenExcelDTO
    {
        /// <summary>
        /// Every field is nullable, so rows with blank cells can still be held.
        /// </summary>
        public string? CodigoJalvofen { get; set; }
        public string? IdentificacionNumero { get; set; }
        public string? Nombre { get; set; }
        public string? NombreComercial { get; set; }
        /// <summary>
        /// Coordinates are kept as text and are not parsed.
        /// </summary>
        public string? Latitud { get; set; }
        public string? Longitud { get; set; }
        public string? Barrio { get; set; }
        public string? OtrasSenas { get; set; }
        /// <summary>
        /// Phone and fax are held as int, so a leading zero is lost and numbers beyond int range
        /// cannot be stored.
        /// </summary>
        public int? TelNumTelefono { get; set; }
        public int? FaxNumTelefono { get; set; }
        public string? CorreoElectronico { get; set; }
        public decimal? LimiteCredito { get; set; }
        public decimal? SaldoActual { get; set; }
        public bool? Activo { get; set; }
        public bool? ClienteJalvofen { get; set; }

        // Tipo Punto de Venta
        public string? TipoPuntoVentaCodigo { get; set; }
        public string? TipoPuntoVentaDescripcion { get; set; }

        // JALVOFEN - Ruta
        public string? JalvofenRutaDescripcion { get; set; }

        // JALVOFEN - Zona de Venta
        public string? JalvofenZonaVentaCodigo { get; set; }
        public string? JalvofenZonaVentaDescripcion { get; set; }

        // JALVOFEN - Vendedor
        public string? JalvofenVendedorCodigo { get; set; }
        public string? JalvofenVendedorNombre { get; set; }

        // Ubicaciones (nombres legibles)
        public string? ProvinciaNombre { get; set; }
        public string? CantonNombre { get; set; }
        public string? DistritoNombre { get; set; }
        public string? NombreRuta { get; set; }
    }
}
