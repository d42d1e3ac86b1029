using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// Emisor starts as an empty object and Receptor starts null, so code that reads Receptor must
    /// handle null.
    /// </summary>
    public class ComprobanteElectronicoDTO
    {
        public EmisorReceptorDTO Emisor { get; set; } = new EmisorReceptorDTO();
        public EmisorReceptorDTO Receptor { get; set; }
        public DateTime Fecha { get; set; }
        public string TipoDocumento { get; set; }
        public string Clave { get; set; } = string.Empty;
        public string NumeroConsecutivo { get; set; }
        /// <summary>
        /// Both note lists start empty rather than null, so they can be iterated without a null
        /// check.
        /// </summary>
        public List<NotaDTO> NotasCredito { get; set; } = new();
        public List<NotaDTO> NotasDebito { get; set; } = new();
    }
}
