using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class DestinoDTO
    {
        public int IdDestino { get; set; }

        [StringLength(3)]
        public string? Codigo { get; set; }

        /// <summary>
        /// Range rejects 0, so the default value fails validation until a route is chosen.
        /// </summary>
        [Required(ErrorMessage = "La ruta es requerida")]
        [Range(1, int.MaxValue, ErrorMessage = "Debe seleccionar una ruta")]
        public int IdRuta { get; set; }

        [Required(ErrorMessage = "El origen es requerido")]
        [StringLength(100)]
        public string? Origen { get; set; } = null;

        /// <summary>
        /// Empty strings fail this check.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "El destino es requerido")]
        [StringLength(100)]
        public string? Destino { get; set; } = null;

        public int IdContribuyente { get; set; }

        [StringLength(3)]
        public string? IdSucursal { get; set; }

        public DateTime FechaRegistro { get; set; }

        public DateTime? FechaModifica { get; set; }

        public int IdUsuario { get; set; }

        public int? IdUsuarioModifica { get; set; }

        public bool Eliminado { get; set; }

        // Relación con Ruta
        public RutaDTO Ruta { get; set; } = null!;
    }
}
