using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    /// <summary>
    /// Pro-forma counterpart of DetalleFacturaOffline, without the per-line discount amount and
    /// nature columns.
    /// </summary>
    public class DetalleFacturaProformaOffline
    {
        /// <summary>
        /// As with the offline invoice line, both keys need model configuration to form the
        /// composite key.
        /// </summary>
        [Key]
        public long IdFacturaProformaOffline { get; set; }

        [Key]
        public short NumeroLinea { get; set; }

        [Column(TypeName = "decimal(16, 3)")]
        public decimal Cantidad { get; set; }

        [Required]
        [StringLength(15)]
        [Unicode(false)]
        public string UnidadMedida { get; set; } = null!;

        [StringLength(20)]
        [Unicode(false)]
        public string UnidadMedidaComercial { get; set; }

        [StringLength(200)]
        [Unicode(false)]
        public string Detalle { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal PrecioUnitario { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal MontoTotal { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal SubTotal { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal MontoTotalLinea { get; set; }

        [StringLength(15)]
        [Unicode(false)]
        public string PartidaArancelaria { get; set; }

        [StringLength(13)]
        [Unicode(false)]
        public string Codigo { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal? ImpuestoNeto { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal? BaseImponible { get; set; }

        /// <summary>
        /// Non-nullable here, unlike the invoice line, so every pro-forma line must reference a
        /// product id.
        /// </summary>
        public long IdProducto { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal? Cajas { get; set; }

        /// <summary>
        /// Same role as the invoice line's FacturaDescuentoJSON, ImpuestoFacturaJSON and
        /// DetalleFacturaCodigoJSON, but with different column names.
        /// </summary>
        [Required]
        public string DescuentoJSON { get; set; }

        [Required]
        public string ImpuestoJSON { get; set; }

        [Required]
        public string DetalleCodigoJSON { get; set; }

        public string DetalleSurtidos { get; set; }

        public int? IdPresentacion { get; set; }

        [Column(TypeName = "decimal(16, 3)")]
        public decimal? CantidadPresentaciones { get; set; }

        [Column(TypeName = "decimal(16, 3)")]
        public decimal? UnidadesPorPresentacion { get; set; }

        [StringLength(50)]
        public string NombrePresentacion { get; set; }

        /// <summary>
        /// Not stored: it must be filled by the caller and is lost when the line is reloaded from
        /// the database.
        /// </summary>
        [NotMapped]
        public string CodigoProducto { get; set; }

        [ForeignKey("IdFacturaProformaOffline")]
        [InverseProperty("DetalleFacturaProformas")]
        public virtual FacturaProformaOffline IdFacturaProformaOfflineNavigation { get; set; }
    }
}
