using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    [Table("OrigenDocumento")]
    public class OrigenDocumento
    {
        /// <summary>
        /// Assigned by the caller, not by the database. It is the entire key, so the same id cannot
        /// repeat across contribuyentes.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdOrigenDocumento { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string Nombre { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaRegistro { get; set; }
        public bool Eliminado { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
    }
}
