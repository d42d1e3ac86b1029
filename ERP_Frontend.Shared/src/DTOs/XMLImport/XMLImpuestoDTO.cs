namespace ERP_Frontend.Shared.DTOs.XMLImport
{
    /// <summary>
    /// One tax element of an invoice line.
    /// </summary>
    public class XMLImpuestoDTO
    {
        public string Codigo { get; set; } = string.Empty;
        public string CodigoTarifa { get; set; } = string.Empty;
        public decimal Tarifa { get; set; }
        public decimal Monto { get; set; }

        /// <summary>
        /// Only codes 01, 07, 08 and 99 count as IVA; any other code is treated as a different tax.
        /// </summary>
        public bool EsIVA => Codigo is "01" or "07" or "08" or "99";
    }
}
