using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Address parts are numeric codes; the Nombre* fields carry their display names.
    /// </summary>
    public class ContribuyenteDTO
    {
        public int IdContribuyente { get; set; }
        /// <summary>
        /// This field and HaciendaContrasena hold credentials, so avoid logging or echoing this
        /// object.
        /// </summary>
        public string? Apicontrasena { get; set; }
        public string? NombreComercial { get; set; }
        public int Provincia { get; set; }
        public int Canton { get; set; }
        public int Distrito { get; set; }
        public int Barrio { get; set; }
        public string? OtrasSenas { get; set; }
        public int? TelCodigoPais { get; set; }
        public int? TelNumTelefono { get; set; }
        public int? FaxCodigoPais { get; set; }
        public int? FaxNumTelefono { get; set; }
        public bool Estado { get; set; }
        public string? CorreoCobro { get; set; }
        public string? OtrasSenasExtranjero { get; set; }
        [StringLength(12)]
        public string? RegistroFiscal8707 { get; set; }
        public DateTime FechaPago { get; set; }
        public string? Nombre { get; set; }
        public string? IdentificacionTipo { get; set; }
        public string? IdentificacionNumero { get; set; }
        public string? CorreoElectronico { get; set; }
        public string? HaciendaUsuario { get; set; }
        public string? HaciendaContrasena { get; set; }
        public string? CodigoPais { get; set; }
        public string? NombreProvincia { get; set; }
        public string? NombreCanton { get; set; }
        public string? NombreDistrito { get; set; }
    }
}
