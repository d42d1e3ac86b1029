using ERP_Frontend.Shared.Attributes;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// One packaging of a product, counted as a number of base units.
    /// </summary>
    public class ProductoPresentacionDTO
    {
        [Key]
        [ExcludeFromAuditLog]
        public long IdProductoPresentacion { get; set; }

        [ExcludeFromAuditLog]
        public long IdProducto { get; set; }

        // Presentacion (Catálogo)
        [Required(ErrorMessage = "Debe seleccionar una presentación")]
        [DisplayName("Presentación")]
        public int IdPresentacion { get; set; }

        [Required(ErrorMessage = "La cantidad es requerida")]
        [Range(0.001, 999999, ErrorMessage = "La cantidad debe ser mayor a 0")]
        [DisplayName("Cantidad de Unidades")]
        public decimal CantidadUnidades { get; set; }

        /// <summary>
        /// When set, a fixed price for this packaging; null leaves the price to be derived.
        /// </summary>
        [DisplayName("Precio Fijo")]
        public decimal? PrecioOverride { get; set; }

        [DisplayName("Activo")]
        public bool Activo { get; set; } = true;

        public DateTime FechaRegistro { get; set; }

        public DateTime FechaModifica { get; set; }

        // Propiedades adicionales para mostrar en UI
        [DisplayName("Nombre de Presentación")]
        public string? NombrePresentacion { get; set; }
        
        [DisplayName("Código de Presentación")]
        public string? CodigoPresentacion { get; set; }

        /// <summary>
        /// Display value, excluded from the audit log.
        /// </summary>
        [ExcludeFromAuditLog]
        [DisplayName("Precio Calculado")]
        public decimal PrecioCalculado { get; set; }
    }
}
