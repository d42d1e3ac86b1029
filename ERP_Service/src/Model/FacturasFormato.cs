using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model
{
    /// <summary>
    /// One print layout per contribuyente. IdContribuyente is both the key and the foreign key, so
    /// a second row for the same contribuyente is a duplicate key.
    /// </summary>
    [Table("FacturasFormato")]
    public class FacturasFormato
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int IdContribuyente { get; set; }
        [Unicode(false)]
        public string Html { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public byte[] Logo { get; set; }

        [ForeignKey(nameof(IdContribuyente))]
        [InverseProperty("FacturasFormato")]
        public virtual Contribuyente IdContribuyenteNavigation { get; set; } = null;
    }
}
