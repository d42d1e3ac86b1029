using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Reference table row for a pharmaceutical form. Codigo may have at most 3 characters and may
    /// be null.
    /// </summary>
    public class FormaFarmaceuticaDTO
    {
        /// <summary>
        /// Código de la forma farmacéutica
        /// </summary>
        [StringLength(3)]
        public string? Codigo { get; set; } = null;

        /// <summary>
        /// Descripción de la forma farmacéutica.
        /// Ej: "Tableta recubierta", "Cápsula dura", "Comprimido efervescente"
        /// </summary>
        [StringLength(100)]
        public string? Descripcion { get; set; }
    }
}
