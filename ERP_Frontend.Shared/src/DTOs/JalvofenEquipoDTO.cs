using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Piece of equipment for one contribuyente, optionally tied to a receptor and a description
    /// entry. Either link may be null.
    /// </summary>
    public class JalvofenEquipoDTO
    {
        [Key]
        public int IdJalvofenEquipo { get; set; }
        public int IdContribuyente { get; set; }
        public int? IdReceptor { get; set; }
        [StringLength(20)]
        public string? PlacaEquipo { get; set; }
        [StringLength(150)]
        public string? Descripcion { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public int IdUsuario { get; set; }
        public int? IdJalvofenEquipoDescripciones { get; set; }
        /// <summary>
        /// Display name of the receptor, shown alongside the IdReceptor key.
        /// </summary>
        public  string? nombreReceptor { get; set; }

    }
}
