namespace ERP_Frontend.Shared.DTOs.XMLImport
{
    /// <summary>
    /// One detail line of the invoice together with its match against a product in the database.
    /// </summary>
    public class XMLLineaDetalleDTO
    {
        public int NumeroLinea { get; set; }
        public string CodigoCABYS { get; set; } = string.Empty;
        public string CodigoComercial { get; set; } = string.Empty;
        public decimal Cantidad { get; set; }
        public string UnidadMedida { get; set; } = string.Empty;
        public string Detalle { get; set; } = string.Empty;

        public decimal PrecioUnitario { get; set; }
        public decimal MontoTotal { get; set; }
        public decimal MontoDescuento { get; set; }
        public decimal SubTotal { get; set; }

        public string CodigoTarifaIVA { get; set; } = string.Empty;
        public decimal TarifaImpuesto { get; set; }
        public decimal MontoImpuesto { get; set; }
        public decimal MontoImpuestoIVA { get; set; }
        public decimal ImpuestoAsumidoEmisorFabrica { get; set; }

        public bool TieneExoneracion { get; set; }
        public string ExoneracionTipoDocumento { get; set; } = string.Empty;
        public string ExoneracionTipoDocumentoOtro { get; set; } = string.Empty;
        public string ExoneracionNumeroDocumento { get; set; } = string.Empty;
        public string ExoneracionNombreInstitucion { get; set; } = string.Empty;
        public DateTime? ExoneracionFechaEmision { get; set; }
        public decimal ExoneracionPorcentaje { get; set; }
        public decimal ExoneracionMonto { get; set; }
        public string ExoneracionArticulo { get; set; } = string.Empty;
        public string ExoneracionInciso { get; set; } = string.Empty;

        public List<XMLImpuestoDTO> Impuestos { get; set; } = new();

        // Bonificacion detection
        public bool EsBonificacion { get; set; }
        /// <summary>
        /// Defaults to true; only DetectarBonificacion clears it, and only for bonus lines.
        /// </summary>
        public bool CobraImpuesto { get; set; } = true;

        // Match resultado
        public EstadoMatchProducto EstadoMatch { get; set; } = EstadoMatchProducto.Pendiente;
        public long? IdProductoMatch { get; set; }
        public string? CodigoProductoMatch { get; set; }
        public string? DetalleProductoMatch { get; set; }
        /// <summary>
        /// Null in IdTarifaProductoBD follows the same convention as ProductoResumenDTO, where null
        /// marks an inactive or deleted product.
        /// </summary>
        public string? IdTarifaProductoBD { get; set; }
        public decimal? TarifaProductoBD { get; set; }
        public bool TieneTarifaDiscrepante { get; set; }

        // InformacionPersonalizada (fleteCajaUnidadesCaja)
        public decimal? UnidadesCajaProducto { get; set; }

        // Caja detection
        public bool EsCaja { get; set; }

        // Producto inactivo
        public bool ProductoInactivo { get; set; }
        /// <summary>
        /// When set, the import is expected to reactivate the inactive matched product instead of
        /// leaving the line unassigned.
        /// </summary>
        public bool ActivarProducto { get; set; }

        // Todos los productos que coinciden por CABYS en BD (para selección manual)
        public List<ProductoResumenDTO>? ProductosCandidatos { get; set; }

        /// <summary>
        /// Marks the line as a bonus item when the discount covers the whole amount, and decides
        /// whether tax is still charged on it.
        /// </summary>
        public void DetectarBonificacion()
        {
            // MontoTotal must be positive, so a zero-amount line is never a bonus even when
            // MontoDescuento is also 0.
            EsBonificacion = MontoTotal > 0m && MontoDescuento >= MontoTotal;
            if (EsBonificacion)
            {
                // Si IVA == ImpuestoAsumidoEmisorFabrica → cobertura total, sin impuesto
                decimal diferencia = MontoImpuestoIVA - ImpuestoAsumidoEmisorFabrica;
                // Differences under 0.01 are rounding noise; e.g. IVA 13.005 against 13.00 assumed
                // by the issuer gives 0.005, treated as full coverage.
                if (diferencia < 0.01m) diferencia = 0m;
                // Negative differences are also reset to 0, so tax is charged only when IVA
                // exceeds the issuer-assumed tax by at least 0.01.
                CobraImpuesto = diferencia > 0m;
            }
        }
    }

    /// <summary>
    /// Candidate product offered for manual selection when a line matches by CABYS.
    /// </summary>
    public class ProductoResumenDTO
    {
        public long IdProducto { get; set; }
        public string Codigo { get; set; } = string.Empty;
        public string Detalle { get; set; } = string.Empty;
        public string? IdTarifaImpuesto { get; set; }  // null = INACTIVO/eliminado
        public decimal Tarifa { get; set; }
        public decimal? UnidadesCaja { get; set; }
    }
}
