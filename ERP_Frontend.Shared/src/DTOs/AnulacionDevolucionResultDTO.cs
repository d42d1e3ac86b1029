namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Outcome of voiding a customer return, including its reversing document.
    /// </summary>
    public class AnulacionDevolucionResultDTO
    {
        public int IdDevolucionCliente { get; set; }
        public long IdFacturaAnulacionReversion { get; set; }
        public string ConsecutivoNDReversion { get; set; } = string.Empty;
        public bool CajaCerrada { get; set; }
        public string? AdvertenciaCaja { get; set; }
    }
}
