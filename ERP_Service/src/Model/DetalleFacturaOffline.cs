using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    /// <summary>
    /// One line of an invoice kept offline, keyed by invoice id plus line number.
    /// </summary>
    public class DetalleFacturaOffline
    {
        /// <summary>
        /// Two [Key] attributes without [PrimaryKey] do not form a composite key on their own; the
        /// key must be set up in the model configuration.
        /// </summary>
        [Key]
        public long IdFacturaOffline { get; set; }

        /// <summary>
        /// short caps line numbers at 32767 per invoice.
        /// </summary>
        [Key]
        public short NumeroLinea { get; set; }

        /// <summary>
        /// Three decimals for quantity, five for money amounts; e.g. 2.5 units at 1000.12345 gives
        /// 2500.308625, which exceeds five decimals and is rounded on storage.
        /// </summary>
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
        public decimal? MontoDescuento { get; set; }

        [StringLength(80)]
        [Unicode(false)]
        public string NaturalezaDescuento { get; set; }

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
        /// No length attribute, so the provider's default unbounded string type is used.
        /// </summary>
        public string CodigoProducto { get; set; }

        [Column(TypeName = "decimal(18, 2)")]
        public decimal? Cajas { get; set; }

        public long? IdProducto { get; set; }

        [StringLength(2)]
        public string IdTipoTransaccion { get; set; }

        [Column("NumeroVINoSerie")]
        [StringLength(300)]
        public string NumeroVinoSerie { get; set; }

        [Column("IdTipoIVACobradoFabrica")]
        [StringLength(2)]
        public string IdTipoIvacobradoFabrica { get; set; }

        [Column(TypeName = "decimal(18, 5)")]
        public decimal? ImpuestoAsumidoEmisorFabrica { get; set; }

        [StringLength(3)]
        public string FormaFarmaceutica { get; set; }

        [StringLength(100)]
        public string RegistroMedicamento { get; set; }

        /// <summary>
        /// These JSON columns hold discount, tax and code sub-records serialized as text; the model
        /// does not validate their contents.
        /// </summary>
        [Required]
        public string FacturaDescuentoJSON { get; set; }

        [Required]
        public string ImpuestoFacturaJSON { get; set; }

        [Required]
        public string DetalleFacturaCodigoJSON { get; set; }

        public string DetalleSurtidos { get; set; }

        /// <summary>
        /// Presentation fields are all optional; a line sold by plain unit leaves them null.
        /// </summary>
        public int? IdPresentacion { get; set; }

        [Column(TypeName = "decimal(16, 3)")]
        public decimal? CantidadPresentaciones { get; set; }

        [Column(TypeName = "decimal(16, 3)")]
        public decimal? UnidadesPorPresentacion { get; set; }

        [StringLength(50)]
        public string NombrePresentacion { get; set; }

        [ForeignKey("IdFacturaOffline")]
        [InverseProperty("DetalleFacturas")]
        public virtual FacturaOffline IdFacturaOfflineNavigation { get; set; }
    }
}
