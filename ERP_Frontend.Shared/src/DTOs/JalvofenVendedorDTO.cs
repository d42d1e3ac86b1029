using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Salesperson for one contribuyente. VentaAcumulada is stored with 2 decimals and may be null.
    /// </summary>
    public class JalvofenVendedorDTO
    {
        [Key]
        public int IdJalvofenVendedor { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(3)]
        public string? Codigo { get; set; }
        [StringLength(60)]
        public string? Nombre { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal? VentaAcumulada { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public int IdUsuario { get; set; }
    }
}
