/*
 * Records one run of a scheduled task: its outcome in Estado, when it ran, and an optional error
 * message of up to 1000 characters and file name of up to 150.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class TareaJalvofenLogDTO
    {
        [Key]
        public int IdLogsTareaJalvofen { get; set; }
        public int IdTareaJalvofen { get; set; }
        public bool Estado { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaEjecucion { get; set; }
        [StringLength(1000)]
        public string? MensajeError { get; set; }
        [StringLength(150)]
        public string? NombreArchivo { get; set; }
    }
}
