using System;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Request para paginación de cuentas por cobrar con filtros adicionales
    /// </summary>
    public class CuentasCXCPaginationRequest : PaginationRequest
    {
        /// <summary>Fecha de inicio del rango</summary>
        public DateTime startDate { get; set; }
        
        /// <summary>Fecha de fin del rango</summary>
        public DateTime endDate { get; set; }
        
        /// <summary>ID del receptor/cliente</summary>
        public int? IdReceptor { get; set; }
        
        /// <summary>Mostrar cuentas canceladas</summary>
        public bool muestraCuentasCanceladas { get; set; }
        
        /// <summary>Mostrar cuentas vencidas</summary>
        public bool muestraCuentasVencidas { get; set; }
        
        /// <summary>Mostrar cuentas próximas a vencer</summary>
        public bool muestraCuentasProximasVencer { get; set; }
    }
}
