/*
 * Describes a configurable extra text field, with a default method that decides when the field is
 * read-only.
 */
namespace ERP_Frontend.Shared.UI.Interfaces
{
    public interface IOtroTextoModal
    {
        int IdOtroTexto { get; set; }
        string Codigo { get; set; }
        string Valor { get; set; }
        bool? ValorPersonalizado { get; set; }
        string NombreAMostrar { get; set; }
        bool? Requerido { get; set; }
        string IdTipoCampo { get; set; }
        bool? ValorPorTerminal { get; set; }
        bool? IncluirSoloConValor { get; set; }

        /// <summary>
        /// Read-only when IdTipoCampo is "01", null or empty; any other code is editable.
        /// </summary>
        public bool isReadonly()
        {
            return IdTipoCampo == "01" || string.IsNullOrEmpty(IdTipoCampo);
        }
    }

}
