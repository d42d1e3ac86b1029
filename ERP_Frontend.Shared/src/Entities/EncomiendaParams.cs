/*
 * Holds the package label option TotalBultos, which starts at 1, not 0.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase que contiene los parámetros de la etiqueta de encomienda
    /// </summary>
    public class EncomiendaParams
    {
        public int TotalBultos { get; set; } = 1;
    }
}
