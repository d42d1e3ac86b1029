using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class CabysDTO
    {
        /// <summary>
        /// Code is the key, at most 13 characters.
        /// </summary>
        [Key]
        [StringLength(13)]
        public string Codigo { get; set; } = null!;

        [StringLength(550)]
        public string? Descripcion { get; set; }

        /// <summary>
        /// Percentage is stored as text of up to six characters. The Antes fields use the same
        /// limits as their counterparts.
        /// </summary>
        [StringLength(6)]
        public string? Porcentaje { get; set; }

        public bool MAG1Agropecuario { get; set; }

        [StringLength(550)]
        public string? DescripcionAntes { get; set; }

        [StringLength(6)]
        public string? PorcentajeAntes { get; set; }
    }
}
