using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class PlantillaImpresionDTO
    {
        public int IdPlantilla { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(3)]
        public string? IdSucursal { get; set; }

        /// <summary>
        /// Nombre is required and limited to 100 characters.
        /// </summary>
        [Required(ErrorMessage = "El nombre de la plantilla es requerido")]
        [StringLength(100, ErrorMessage = "El nombre no puede exceder 100 caracteres")]
        public string Nombre { get; set; } = null!;

        public short TipoPlantilla { get; set; }
        public bool EsPredeterminada { get; set; } = false;
        /// <summary>
        /// Although nullable, ConfiguracionJson starts null and must be handled as possibly absent.
        /// </summary>
        public string? ConfiguracionJson { get; set; } = null!;

        /// <summary>
        /// Any id below 1, including zero and negatives, counts as a record not yet saved.
        /// </summary>
        public bool IsNewRecord() => (IdPlantilla < 1);
    }
}
