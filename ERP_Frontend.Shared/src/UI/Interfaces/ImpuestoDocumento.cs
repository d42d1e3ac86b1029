/*
 * Holds one tax line of a document as a plain data model. It has nullable decimal rates and
 * amounts, length-limited string codes, and an exemption block with a document number, an
 * institution and an issue date. Only IdInstitucion has logic; every other member is a plain
 * auto-property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.UI.Interfaces
{
    public class ImpuestoDocumento
    {
        /// <summary>
        /// Codigo below is also marked [Key], so two members carry the key annotation.
        /// </summary>
        [Key]
        public short NumeroLinea { get; set; }

        public decimal? Tarifa { get; set; }

        public decimal? Monto { get; set; }

        [StringLength(2)]
        public string TipoDocumento { get; set; }

        [StringLength(40)]
        public string NumeroDocumento { get; set; }

        [StringLength(160)]
        public string NombreInstitucion { get; set; }

        public DateTime? FechaEmision { get; set; }

        public decimal? MontoExoneracion { get; set; }

        public decimal? PorcentajeExoneracion { get; set; }

        [StringLength(2)]
        [Key]
        public string Codigo { get; set; } = null;

        [StringLength(2)]
        public string CodigoTarifa { get; set; }

        public decimal? FactorIva { get; set; }

        public decimal? MontoExportacion { get; set; }

        [StringLength(100)]
        public string CodigoImpuestoOtro { get; set; }

        public string DatosImpuestoEspecifico { get; set; }

        [StringLength(100)]
        public string TipoDocumentoOtro { get; set; }

        [StringLength(6)]
        public string Articulo { get; set; }

        [StringLength(6)]
        public string Inciso { get; set; }

        /// <summary>
        /// The backing field is public, so code that uses it directly gets the raw stored value and
        /// skips the getter's blank-to-null mapping.
        /// </summary>
        public string _idInstitucion;
        [StringLength(2)]
        public string IdInstitucion
        {
            // Blank or whitespace-only values read back as null. For example, setting "  " stores
            // the spaces in _idInstitucion, but IdInstitucion returns null.
            get => string.IsNullOrWhiteSpace(_idInstitucion) ? null : _idInstitucion;
            set => _idInstitucion = value;
        }

        [StringLength(160)]
        public string NombreInstitucionOtros { get; set; }

        public decimal? TarifaOriginal { get; set; }

        [StringLength(2)]
        public string CodigoTarifaOriginal { get; set; }
    }
}
