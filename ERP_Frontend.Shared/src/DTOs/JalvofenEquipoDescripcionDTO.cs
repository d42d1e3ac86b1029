using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Equipment description catalogue scoped to one contribuyente. Codigo may have up to 30
    /// characters.
    /// </summary>
    public class JalvofenEquipoDescripcionDTO
    {
        [Key]
        public int IdJalvofenEquipoDescripciones { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(30)]
        public string? Codigo { get; set; }
        [StringLength(150)]
        public string? Descripcion { get; set; }
        /// <summary>
        /// The SQL datetime column type cannot hold dates before 1753, so DateTime.MinValue is not
        /// accepted here.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public int IdUsuario { get; set; }
    }
}
