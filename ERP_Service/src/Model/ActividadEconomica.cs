/*
 * Maps table ActividadEconomica. Each row is keyed by a code of at most six non-Unicode
 * characters. The link table built by InitialCreate stores that same varchar(6) code but declares
 * no foreign key to this table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    [Table("ActividadEconomica")]
    public class ActividadEconomica
    {
        [Key]
        [StringLength(6)]
        [Unicode(false)]
        public string IdActividadEconomica { get; set; } = null!;
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Nombre { get; set; } = null!;
        [StringLength(2100)]
        [Unicode(false)]
        public string Descripcion { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
    }
}
