using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Aggregated dashboard figures for billing notes; the lists start empty so charts can bind
    /// without null checks.
    /// </summary>
    public class PELTATIAEstadisticasResultDTO
    {
        // === MÉTRICAS DE RETENCIÓN DE CLIENTES ===

        /// <summary>
        /// Total de clientes que alguna vez han tenido notas de cobro (histórico)
        /// </summary>
        public int TotalClientesHistoricos { get; set; }

        /// <summary>
        /// Clientes con actividad en los últimos 3 meses
        /// </summary>
        public int ClientesActivos { get; set; }

        /// <summary>
        /// Clientes sin actividad en los últimos 3 meses (potencialmente churneados)
        /// </summary>
        public int ClientesInactivos { get; set; }

        /// <summary>
        /// Clientes nuevos en el último mes (primera vez que aparecen)
        /// </summary>
        public int ClientesNuevosMes { get; set; }

        /// <summary>
        /// Tasa de retención = (Clientes Activos / Total Históricos) × 100
        /// Indica el % de clientes que se mantienen activos
        /// </summary>
        public decimal TasaRetencion { get; set; }

        // === MÉTRICAS DE INGRESOS ===

        /// <summary>
        /// MRR (Monthly Recurring Revenue) = Promedio de ingresos mensuales de los últimos 6 meses
        /// Representa la facturación ESPERADA del próximo mes basada en histórico
        /// </summary>
        public decimal MRR { get; set; }

        /// <summary>
        /// ARPU (Average Revenue Per User) = MRR / Clientes Activos
        /// Ingreso promedio por cliente activo
        /// </summary>
        public decimal ARPU { get; set; }

        /// <summary>
        /// Ingreso del mes actual (facturado)
        /// </summary>
        public decimal IngresoMesActual { get; set; }

        // === MÉTRICAS DE ANTIGÜEDAD / ÍNDICE DE CHURN PROXY ===

        /// <summary>
        /// Notas de cobro pendientes (no facturadas) - Estado = 0
        /// Representa ingresos perdidos que no se cobraron
        /// </summary>
        public int NotasPendientesCount { get; set; }

        /// <summary>
        /// Monto total de notas de cobro pendientes
        /// </summary>
        public decimal NotasPendientesMonto { get; set; }

        /// <summary>
        /// Antigüedad promedio en días de las notas pendientes
        /// Indica qué tan viejas son las notas sin cobrar (proxy de bajo engagement)
        /// </summary>
        public double AntiguedadPromedioDiasPendientes { get; set; }

        // === MÉTRICAS DE CRECIMIENTO ===

        /// <summary>
        /// Porcentaje de crecimiento anual (YoY)
        /// Positivo (+XX%) = crecimiento, Negativo (-XX%) = decrecimiento
        /// </summary>
        public decimal PorcentajeCrecimientoAnual { get; set; }

        /// <summary>
        /// Ingreso del primer semestre del año actual
        /// </summary>
        public decimal IngresoSemestre1 { get; set; }

        /// <summary>
        /// Ingreso del segundo semestre del año actual
        /// </summary>
        public decimal IngresoSemestre2 { get; set; }

        /// <summary>
        /// Porcentaje fijo de referencia de crecimiento de la industria (9%)
        /// Para comparar contra el crecimiento real del cliente
        /// </summary>
        public decimal PorcentajeCrecimientoReferenciaIndustria { get; set; } = 9m;

        // === MÉTRICAS DE PRODUCTOS ===

        /// <summary>
        /// Cantidad de productos distintos vendidos en el periodo
        /// </summary>
        public int ProductosDistintos { get; set; }

        /// <summary>
        /// Monto del producto estrella (mayor ingreso neto)
        /// </summary>
        public decimal ProductoEstrellaMonto { get; set; }

        /// <summary>
        /// Nombre del producto estrella (mayor ingreso neto).
        /// </summary>
        public string ProductoEstrellaNombre { get; set; } = string.Empty;

        // === MÉTRICAS DE TICKET PROMEDIO ===

        /// <summary>
        /// Monto promedio por línea/detalle de nota de cobro
        /// </summary>
        public decimal TicketPromedioPorLinea { get; set; }

        // === DATOS PARA GRÁFICOS ===

        /// <summary>
        /// Distribución de clientes por rango de facturación mensual
        /// </summary>
        public List<RangoFacturacionDTO> DistribucionPorRango { get; set; } = new();

        /// <summary>
        /// Distribución de clientes por plan
        /// </summary>
        public List<DistribucionPlanDTO> DistribucionPorPlan { get; set; } = new();

        /// <summary>
        /// Ingresos por producto (para ranking)
        /// </summary>
        public List<ProductoIngresoDTO> TopProductos { get; set; } = new();

        /// <summary>
        /// Evolución mensual de los últimos 12 meses
        /// </summary>
        public List<EvolucionMensualDTO> EvolucionMensual { get; set; } = new();

        /// <summary>
        /// Top 10 clientes por monto total facturado
        /// </summary>
        public List<TopClienteDTO> TopClientes { get; set; } = new();

        /// <summary>
        /// Evolución mensual de ingresos por producto específico.
        /// </summary>
        public List<ProductoEvolucionDTO> EvolucionProductos { get; set; } = new();
    }

    public class RangoFacturacionDTO
    {
        /// <summary>
        /// A display label only, not parsed into numeric bounds.
        /// </summary>
        public string Rango { get; set; } = string.Empty; // Ej: "$0-100", "$100-500", etc.
        public int CantidadClientes { get; set; }
        public decimal MontoTotal { get; set; }
    }

    public class DistribucionPlanDTO
    {
        public string NombrePlan { get; set; } = string.Empty;
        public int CantidadClientes { get; set; }
        public decimal MontoTotal { get; set; }
    }

    public class EvolucionMensualDTO
    {
        /// <summary>
        /// Label in year-month form; Anio and MesNum carry the same month as numbers for sorting.
        /// </summary>
        public string Mes { get; set; } = string.Empty; // Ej: "2026-05"
        public int Anio { get; set; }
        public int MesNum { get; set; }
        public int ClientesActivos { get; set; }
        public decimal IngresoTotal { get; set; }
        public int ClientesNuevos { get; set; }
        public decimal VentasFacturadas { get; set; }
        public decimal GastosTotal { get; set; }
        /// <summary>
        /// Reported alongside VentasFacturadas and GastosTotal, not derived from them here.
        /// </summary>
        public decimal Ganancia { get; set; }
    }

    /// <summary>
    /// Información de ingresos por producto/línea de detalle.
    /// </summary>
    public class ProductoIngresoDTO
    {
        public string Codigo { get; set; } = string.Empty;
        public string NombreProducto { get; set; } = string.Empty;
        public int CantidadLineas { get; set; }
        public int CantidadTotal { get; set; }
        public decimal IngresoNeto { get; set; }
        public decimal Impuesto { get; set; }
        public decimal IngresoBruto { get; set; }
    }

    /// <summary>
    /// Evolución/ingresos mensuales por un producto específico.
    /// </summary>
    public class ProductoEvolucionDTO
    {
        public string NombreProducto { get; set; } = string.Empty;
        /// <summary>
        /// One amount per month in chart order; its length is expected to match the months in
        /// EvolucionMensual.
        /// </summary>
        public List<decimal> IngresosMensuales { get; set; } = new();
        public decimal TotalPeriodo { get; set; }
    }

    public class TopClienteDTO
    {
        /// <summary>
        /// Top-client row; PromedioMensual is reported alongside MontoTotal and MesesConActividad
        /// rather than computed here.
        /// </summary>
        public string NombreCliente { get; set; } = string.Empty;
        public decimal MontoTotal { get; set; }
        public decimal PromedioMensual { get; set; }
        public int CantidadNotas { get; set; }
        public int MesesConActividad { get; set; }
        public DateTime UltimaFecha { get; set; }
    }
}
