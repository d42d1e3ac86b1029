/*
 * Links a customer to a subscription for a period from FechaInicial to FechaFinal, with an
 * optional short detail and the subscription name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class ReceptorSuscripcionDTO
    {
        /// <summary>
        /// Both IdSubscripcion and IdReceptor carry [Key], forming a composite key of one row per
        /// subscription and customer pair.
        /// </summary>
        [Key]
        public int IdSubscripcion { get; set; }
        [Key]
        public int IdReceptor { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaInicial { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaFinal { get; set; }
        [StringLength(50)]
        public string? Detalle { get; set; }
        public string? NombreSuscripcion { get; set; }
    }
}
