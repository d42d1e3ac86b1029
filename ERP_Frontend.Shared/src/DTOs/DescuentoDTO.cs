using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO principal para transferencia de datos de descuentos.
    /// </summary>
    public class DescuentoDTO
    {
        [Key]
        public long IdDescuento { get; set; }

        public int IdContribuyente { get; set; }

        [StringLength(80)]
        public string? Naturaleza { get; set; }

        [StringLength(2)]
        public string? IdOrigenDescuento { get; set; } = null;

        [StringLength(2)]
        public string? IdTipoDescuento { get; set; } = null;

        public int? IdReceptor { get; set; }

        public long? IdProducto { get; set; }

        public int? IdDepartamento { get; set; }

        public int? IdLinea { get; set; }

        /// <summary>
        /// Percentage of at most 999.99 under the decimal(5, 2) column type.
        /// </summary>
        [Column(TypeName = "decimal(5, 2)")]
        public decimal PorcentajeDescuento { get; set; }

        /// <summary>
        /// A null start or end date puts no bound on that side.
        /// </summary>
        public DateOnly? FechaInicio { get; set; }

        public DateOnly? FechaFin { get; set; }

        public bool? Activo { get; set; }

        public int IdUsuario { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }

        public int? IdUsuarioModifica { get; set; }
    }
}
