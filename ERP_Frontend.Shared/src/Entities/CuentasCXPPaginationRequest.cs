using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de cuentas por pagar con filtros adicionales
    /// </summary>
    public class CuentasCXPPaginationRequest: PaginationRequest
    {
        /// <summary>Fecha de inicio del rango</summary>
        public DateTime startDate { get; set; }
        
        /// <summary>Fecha de fin del rango</summary>
        public DateTime endDate { get; set; }
        
        /// <summary>ID del proveedor</summary>
        public int? IdProveedor { get; set; }
        
        /// <summary>Mostrar cuentas canceladas</summary>
        public bool muestraCuentasCanceladas { get; set; }
        
        /// <summary>Mostrar cuentas vencidas</summary>
        public bool muestraCuentasVencidas { get; set; }
        
        /// <summary>Mostrar cuentas próximas a vencer</summary>
        public bool muestraCuentasProximasVencer { get; set; }
        
        /// <summary>Días para considerar próximo a vencer</summary>
        public int diasProximosAVencer { get; set; } = 7;
    }
}
