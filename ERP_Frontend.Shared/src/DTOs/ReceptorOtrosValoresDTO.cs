using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Extra named value for a customer, keyed by its name in the XML.
    /// </summary>
    public class ReceptorOtrosValoresDTO
    {
        [Key]
        public int IdReceptorOtrosValores { get; set; }

        public int IdReceptor { get; set; }
        [StringLength(2)]
        public string IdTipoCampo { get; set; } = "01";
        [StringLength(60)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Este campo es requerido")]
        public string Nombre { get; set; } = null;
        public bool Requerido { get; set; } = false;
        [StringLength(500)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "Este campo es requerido")]
        public string NombreXml { get; set; } = null;
        [StringLength(500)]
        public string ValorPredeterminado { get; set; }

        /// <summary>
        /// Brings the entry back to a new blank one for the given customer; its id of 0 marks it as
        /// not yet saved.
        /// </summary>
        public void Restart(int idReceptor)
        {
            IdReceptorOtrosValores = 0;
            IdReceptor = idReceptor;
            IdTipoCampo = "01";
            // Uses empty strings, unlike the null initial values, so bound inputs do not receive
            // null.
            Nombre = string.Empty;
            Requerido = false;
            NombreXml = string.Empty;
            ValorPredeterminado = string.Empty;
        }

        /// <summary>
        /// Copies every field from the other entry into this one and returns this instance so calls
        /// can be chained; null input throws.
        /// </summary>
        public ReceptorOtrosValoresDTO AsignaValores(ReceptorOtrosValoresDTO otro)
        {
            IdReceptorOtrosValores = otro.IdReceptorOtrosValores;
            IdReceptor = otro.IdReceptor;
            IdTipoCampo = otro.IdTipoCampo;
            Nombre = otro.Nombre;
            Requerido = otro.Requerido;
            NombreXml = otro.NombreXml;
            ValorPredeterminado = otro.ValorPredeterminado;

            return this;
        }
    }
}
