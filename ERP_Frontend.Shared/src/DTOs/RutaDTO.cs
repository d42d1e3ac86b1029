/*
 * Holds one route of a taxpayer, optionally tied to a branch, with registration and modification
 * audit fields and a deletion flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class RutaDTO
    {
        /// <summary>
        /// Rejects null, empty and names over 100 characters. Codigo and IdSucursal allow up to 3
        /// characters and may be null.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "El nombre es requerido")]
        [StringLength(100)]
        public string Nombre { get; set; } = null!;
        public int IdRuta { get; set; }
        [StringLength(3)]
        public string? Codigo { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(3)]
        public string? IdSucursal { get; set; }
        public DateTime FechaRegistro { get; set; }
        public DateTime? FechaModifica { get; set; }
        public int IdUsuario { get; set; }
        public int? IdUsuarioModifica { get; set; }
        public bool Eliminado { get; set; }
    }
}
