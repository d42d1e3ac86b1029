/*
 * Holds the single receipt print option, usaDescuentos, which is false by default.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase que contiene los parámetros del recibo
    /// </summary>
    public class ReciboParams
    {
        public bool usaDescuentos { get; set; }
    }
}
