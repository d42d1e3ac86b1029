using System;
using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.Entities;

namespace ERP_Frontend.Shared.DTOs
{
    public class OrigenDocumentoDTO
    {
        [Key]
        public int IdOrigenDocumento { get; set; }

        /// <summary>
        /// Records are scoped per IdContribuyente; Eliminado marks a soft delete rather than
        /// removal.
        /// </summary>
        public int IdContribuyente { get; set; }

        [StringLength(100)]
        public string Nombre { get; set; }

        public DateTime? FechaRegistro { get; set; }

        public bool Eliminado { get; set; }

        public DateTime? FechaModifica { get; set; }

        public int? IdUsuario { get; set; }
    }
}
