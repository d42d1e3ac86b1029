using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Solvavio API login for one taxpayer, plus a default station and service.
    /// </summary>
    public class ApiSolvavioDTO
    {
        public int IdApiSolvavio { get; set; }

        public int IdContribuyente { get; set; }

        [StringLength(100)]
        public string Usuario { get; set; } = null!;

        [StringLength(100)]
        public string Contrasena { get; set; } = null!;

        public int? IdEstacionPorDefecto { get; set; }

        public int? IdServicioPorDefecto { get; set; }

        public bool Estado { get; set; }

        public int IdUsuario { get; set; }

        /// <summary>
        /// Column only affects database mapping; validation and JSON ignore it.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }

        public int? IdUsuarioModifica { get; set; }

        public bool Eliminado { get; set; }
    }
}
