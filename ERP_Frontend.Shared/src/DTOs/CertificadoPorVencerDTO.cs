using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Taxpayer whose certificate expires on FechaVencimiento, with optional contact details.
    /// </summary>
    public class CertificadoPorVencerDTO
    {
        public int IdContribuyente { get; set; }

        public string Nombre { get; set; } = string.Empty;

        public string? NombreComercial { get; set; }

        public string? WhatsAppCobro { get; set; }

        public DateTime FechaVencimiento { get; set; }
    }
}
