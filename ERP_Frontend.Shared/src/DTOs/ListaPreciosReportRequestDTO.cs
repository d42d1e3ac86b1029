using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Price-list report filters; null ids mean no restriction, and the Nombre fields hold labels
    /// for printing.
    /// </summary>
    public class ListaPreciosReportRequestDTO
    {
        public List<int>? IdsDepartamento { get; set; }
        public int? IdLinea { get; set; }
        public int? IdLocalizacion { get; set; }
        public int? IdProveedor { get; set; }
        /// <summary>
        /// Starts empty, never null.
        /// </summary>
        public List<short> IdsTipoPrecio { get; set; } = new();
        public bool IncluirPrecioSinIva { get; set; }
        public string? NombresDepartamento { get; set; }
        public string? NombreLinea { get; set; }
        public string? NombreLocalizacion { get; set; }
        public string? NombreProveedor { get; set; }
    }
}
