using System.ComponentModel.DataAnnotations;
using ERP_Frontend.Shared.Attributes;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Customer with identification, address, contact and credit data.
    /// </summary>
    public class ReceptorDTO
    {
        public ReceptorDTO()
        {
            ReceptorTelefono = new HashSet<ReceptorTelefonoDTO>();
            // Phones removed in the editor are kept apart here so they can be deleted when saved;
            // both sets start empty.
            ReceptorTelefonoDeleted = new HashSet<ReceptorTelefonoDTO>();
        }

        public int IdReceptor { get; set; }

        /// <summary>
        /// Local numbers allow up to 12 characters and foreign numbers up to 20, so the two are
        /// kept in separate fields.
        /// </summary>
        [StringLength(12, ErrorMessage = "La identificación no puede exceder 12 caracteres")]
        public string IdentificacionNumero { get; set; }

        [StringLength(20, ErrorMessage = "La identificación extranjera no puede exceder 20 caracteres")]
        public string IdentificacionExtranjero { get; set; }


        /// <summary>
        /// Together these mean that a present name has between 3 and 80 characters; empty or
        /// whitespace-only fails as required.
        /// </summary>
        [MinLength(3, ErrorMessage = "Debe ingresar al menos 3 caracteres")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        [StringLength(80, ErrorMessage = "El nombre no puede exceder 80 caracteres")]
        public string Nombre { get; set; } = null;

        /// <summary>
        /// Optional, but when given it is held to 3 to 80 characters.
        /// </summary>
        [OptionalStringWithLength(3, 80)]
        public string NombreComercial { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        [StringLength(2, ErrorMessage = "El tipo de identificación no puede exceder 2 caracteres")]
        public string IdentificacionTipo { get; set; } = "01";

        public int? Provincia { get; set; } = 1;
        public int? Canton { get; set; } = null;
        public int? Distrito { get; set; } = null;
        public string Barrio { get; set; } = null;

        [StringLength(160, ErrorMessage = "Las otras señas no pueden exceder 160 caracteres")]
        public string OtrasSenas { get; set; }

        /// <summary>
        /// Country codes default to 506 for both phone and fax; the numbers themselves stay empty.
        /// </summary>
        [StringLength(3, ErrorMessage = "El código de país no puede exceder 3 caracteres")]
        public string TelCodigoPais { get; set; } = "506";
        public int? TelNumTelefono { get; set; }

        [StringLength(3, ErrorMessage = "El código de país del fax no puede exceder 3 caracteres")]
        public string FaxCodigoPais { get; set; } = "506";
        public int? FaxNumTelefono { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
        [StringLength(60, ErrorMessage = "El correo electrónico no puede exceder 60 caracteres")]
        public string CorreoElectronico { get; set; }

        public bool Estado { get; set; }

        public DateTime FechaRegistro { get; set; }

        public DateTime? FechaModifica { get; set; }

        public decimal LimiteCredito { get; set; }

        public decimal SaldoActual { get; set; }

        public short? PlazoCredito { get; set; }

        [StringLength(100, ErrorMessage = "Las observaciones no pueden exceder 100 caracteres")]
        public string Observaciones { get; set; }

        public short? IdTipoPrecio { get; set; }

        public bool? ClienteJalvofen { get; set; }

        public int? IdTipoPuntoVenta { get; set; }

        public int? IdJalvofenRuta { get; set; }

        public int? IdJalvofenZonaVenta { get; set; }

        public int? IdJalvofenVendedor { get; set; }

        [StringLength(15)]
        public string Latitud { get; set; }

        [StringLength(15)]
        public string Longitud { get; set; }

        [StringLength(20)]
        public string CodigoJalvofen { get; set; }

        public bool? EstadoPv { get; set; }

        [StringLength(3)]
        public string IdSucursal { get; set; }

        [StringLength(80)]
        public string NombreRuta { get; set; }

        public bool? EsPatentado { get; set; }

        [StringLength(6)]
        public string CodigoActividad { get; set; }

        [StringLength(2)]
        public string IdTipoDocumento { get; set; }

        public bool? TiqueteSimplificado { get; set; }

        public bool? Activo { get; set; }

        public virtual ICollection<ReceptorOtrosValoresDTO> ReceptorOtrosValores { get; set; }

        public virtual ICollection<ReceptorTelefonoDTO> ReceptorTelefono { get; set; }
        /// <summary>
        /// Only created in the constructor; a deserializer may leave it null if it is missing from
        /// the payload.
        /// </summary>
        public virtual ICollection<ReceptorTelefonoDTO> ReceptorTelefonoDeleted { get; set; }
    }

    /// <summary>
    /// Short summary of a deleted customer, with text fields defaulting to empty rather than null.
    /// </summary>
    public class ReceptorEliminadoDTO
    {
        public int IdReceptor { get; set; }

        public string IdentificacionNumero { get; set; } = string.Empty;

        public string CorreoElectronico { get; set; }

        public string Nombre { get; set; } = string.Empty;

        public DateTime? FechaModifica { get; set; }
    }
}
