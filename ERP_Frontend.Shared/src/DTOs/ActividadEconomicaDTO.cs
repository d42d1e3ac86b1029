/*
 * Describes an economic activity keyed by a code of at most six characters, with a name, an
 * optional long description and an optional change time. The annotations carry the key, the length
 * limits and the column type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Obtiene la información de las actividades económicas
    /// </summary>
    public partial class ActividadEconomicaDTO
    {
        /// <summary>
        /// Código de la actividad económica
        /// </summary>
        [Key]
        [StringLength(6)]
        public string IdActividadEconomica { get; set; } = null!;

        /// <summary>
        /// Descripción de la actividad económica
        /// </summary>
        [StringLength(200)]
        public string Nombre { get; set; } = null!;

        /// <summary>
        /// Optional, limited to 2100 characters.
        /// </summary>
        [StringLength(2100)]
        public string? Descripcion { get; set; }

        /// <summary>
        /// Column type hint datetime for database mapping that reads this attribute.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
    }
}
