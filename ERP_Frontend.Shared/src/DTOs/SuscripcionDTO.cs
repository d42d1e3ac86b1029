/*
 * Holds a subscription plan defined by a taxpayer, with its name, registration date, state and
 * deletion flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class SuscripcionDTO
    {
        [Key]
        public int IdSubscripcion { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(100)]
        public string Nombre { get; set; } = null!;
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        /// <summary>
        /// Nullable but [Required], so the value can start unset yet validation rejects it until it
        /// is set.
        /// </summary>
        [Required]
        public bool? Estado { get; set; }
        public bool Eliminado { get; set; }
    }
}
