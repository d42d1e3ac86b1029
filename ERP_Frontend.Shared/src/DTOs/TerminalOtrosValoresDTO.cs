/*
 * Defines an extra named value for a terminal, identified by taxpayer, branch and terminal, with
 * an XML name, whether it is required and an optional default value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    public class TerminalOtrosValoresDTO
    {
        [Key]
        public int IdTerminalOtrosValores { get; set; }
        public int IdContribuyente { get; set; }
        [StringLength(3)]
        public string IdSucursal { get; set; } = null!;
        [StringLength(5)]
        public string IdTerminal { get; set; } = null!;
        [StringLength(60)]
        public string Nombre { get; set; } = null!;
        /// <summary>
        /// The property is NombreXml, but the attribute maps it to a column named NombreXML.
        /// </summary>
        [Column("NombreXML")]
        [StringLength(500)]
        public string NombreXml { get; set; } = null!;
        public bool Requerido { get; set; }
        [StringLength(500)]
        public string? ValorPredeterminado { get; set; }
    }
}
