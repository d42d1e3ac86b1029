/*
 * Maps one line of an offline invoice, keyed by invoice ID and line number, with quantities,
 * prices, amounts and codes. Text columns carry fixed lengths and are stored non-Unicode. Amounts
 * use fixed decimal precision. Each line links back to its FacturaOffline.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace ERP_Service.Model
{
    public class DetalleFacturaOffline
    {
        [StringLength(15)]
        [Unicode(false)]
        public string UnidadMedida { get; set; } = null!;
        [Key]
        public long IdFacturaOffline { get; set; }
        [Key]
        public short NumeroLinea { get; set; }
        /// <summary>
        /// Quantities keep three decimal places, for example 2.125. The money columns below keep
        /// five.
        /// </summary>
        [Column(TypeName = "decimal(16, 3)")]
        public decimal Cantidad { get; set; }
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
        /// <summary>
        /// The nullable amounts may be absent on a line, unlike MontoTotal and SubTotal, which are
        /// always stored.
        /// </summary>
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
        /// These four strings have no length attribute, so unlike the columns above they carry no
        /// length limit.
        /// </summary>
        public string CodigoProducto { get; set; }
        public string FacturaDescuentoJSON { get; set; }
        public string ImpuestoFacturaJSON { get; set; }
        public string DetalleFacturaCodigoJSON { get; set; }

        /// <summary>
        /// Ties IdFacturaOffline to the parent invoice; DetalleFacturas is the collection of lines
        /// on the FacturaOffline side.
        /// </summary>
        [ForeignKey("IdFacturaOffline")]
        [InverseProperty("DetalleFacturas")]
        public virtual FacturaOffline IdFacturaOfflineNavigation { get; set; } = null!;
    }
}
