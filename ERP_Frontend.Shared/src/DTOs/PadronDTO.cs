using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class PadronDTO
    {
        /// <summary>
        /// Cedula is the key and is limited to nine characters.
        /// </summary>
        [Key]
        [StringLength(9)]
        public string Cedula { get; set; } = null!;

        /// <summary>
        /// The type is nullable but initialised with null!, so Nombre starts as null either way.
        /// </summary>
        [StringLength(50)]
        public string? Nombre { get; set; } = null!;

        public int? DElectoral { get; set; }

        public int? Sexo { get; set; }

        [StringLength(30)]
        public string? Apellido1 { get; set; }

        [StringLength(30)]
        public string? Apellido2 { get; set; }

        public DateOnly? FechaNacimiento { get; set; }
    }
}
