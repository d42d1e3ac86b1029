using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Result of checking one product's stock against its movements over a date range.
    /// </summary>
    public class AnalisisInventarioResultDTO
    {
        public long IdProducto { get; set; }
        public string Codigo { get; set; } = string.Empty;
        public string CodigoBarras { get; set; } = string.Empty;
        public string Nombre { get; set; } = string.Empty;
        public string? IdSucursal { get; set; }
        public decimal ExistenciaActual { get; set; }
        public decimal ExistenciaCalculada { get; set; }
        /// <summary>
        /// Positive when recorded stock exceeds the stock rebuilt from movements, e.g. 10 actual
        /// and 8 calculated give 2.
        /// </summary>
        public decimal Diferencia => ExistenciaActual - ExistenciaCalculada;
        /// <summary>
        /// Relies on Inconsistencias never being null; the default empty list gives false.
        /// </summary>
        public bool TieneInconsistencias => Inconsistencias.Any();
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public List<InconsistenciaDTO> Inconsistencias { get; set; } = new();
        public List<MovimientoInventarioDTO> Movimientos { get; set; } = new();
        public ResumenMovimientosDTO Resumen { get; set; } = new();
    }

    public class InconsistenciaDTO
    {
        public TipoInconsistencia Tipo { get; set; }
        public SeveridadInconsistencia Severidad { get; set; }
        public string Codigo { get; set; } = string.Empty;
        public string Descripcion { get; set; } = string.Empty;
        public List<DetalleInconsistenciaDTO> Detalles { get; set; } = new();
        /// <summary>
        /// Derived from Detalles, so it changes whenever entries are added or removed.
        /// </summary>
        public int CantidadAfectados => Detalles.Count;
    }

    public class DetalleInconsistenciaDTO
    {
        public long? IdDocumento { get; set; }
        public string? NumeroDocumento { get; set; }
        public string? TipoDocumento { get; set; }
        public DateTime? Fecha { get; set; }
        public decimal? Cantidad { get; set; }
        public string? Usuario { get; set; }
        public string? Accion { get; set; }
        public string Descripcion { get; set; } = string.Empty;
        /// <summary>
        /// Free key/value extras per finding; starts empty, not null.
        /// </summary>
        public Dictionary<string, string> DatosAdicionales { get; set; } = new();
    }

    public class MovimientoInventarioDTO
    {
        public long IdBitacoraExistencia { get; set; }
        public DateTime Fecha { get; set; }
        public string TipoMovimiento { get; set; } = string.Empty;
        public string NumeroDocumento { get; set; } = string.Empty;
        public decimal? Entrada { get; set; }
        public decimal? Salida { get; set; }
        public decimal Precio { get; set; }
        public string? SourceType { get; set; }
        public string? Usuario { get; set; }
        public string? Detalle { get; set; }

        // Referencias para navegación
        public long? IdFactura { get; set; }
        public int? IdAjuste { get; set; }
        public long? IdFacturaCompra { get; set; }
        public int? IdDevolucionCliente { get; set; }
        public int? IdDevolucionProveedor { get; set; }

        // Marcadores de alerta
        public bool TieneInconsistencia { get; set; }
        public string? CodigoInconsistencia { get; set; }

        // Cálculos
        public decimal SaldoAcumulado { get; set; }
        /// <summary>
        /// Null when no resulting stock was recorded for the movement.
        /// </summary>
        public decimal? ExistenciaDespues { get; set; }
    }

    public class ResumenMovimientosDTO
    {
        public decimal TotalEntradas { get; set; }
        public decimal TotalSalidas { get; set; }
        /// <summary>
        /// Quantity balance, e.g. 15 in and 5 out give 10. The money totals are separate fields.
        /// </summary>
        public decimal SaldoNeto => TotalEntradas - TotalSalidas;

        // Desglose por tipo de documento
        public int CantidadVentas { get; set; }
        public int CantidadCompras { get; set; }
        public int CantidadAjustesEntrada { get; set; }
        public int CantidadAjustesSalida { get; set; }
        public int CantidadDevolucionesCliente { get; set; }
        public int CantidadDevolucionesProveedor { get; set; }

        public decimal MontoTotalEntradas { get; set; }
        public decimal MontoTotalSalidas { get; set; }

        /// <summary>
        /// Counts documents across the six kinds; it is unrelated to the quantity totals above.
        /// </summary>
        public int TotalMovimientos => CantidadVentas + CantidadCompras + CantidadAjustesEntrada +
                                        CantidadAjustesSalida + CantidadDevolucionesCliente + CantidadDevolucionesProveedor;
    }

    // Request para el análisis
    public class AnalisisInventarioRequest
    {
        public long IdProducto { get; set; }
        public int IdContribuyente { get; set; }
        public string? IdSucursal { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public List<string> Verificaciones { get; set; } = new(); // Opcional: filtrar tipos específicos
    }
}
