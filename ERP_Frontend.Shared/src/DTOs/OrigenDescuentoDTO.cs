using System.ComponentModel.DataAnnotations;


namespace ERP_Frontend.Shared.DTOs
{
    public class OrigenDescuentoDTO
    {

        /// <summary>
        /// The key is at most two characters, so longer identifiers fail validation.
        /// </summary>
        [Key]
        [StringLength(2)]
        public string IdOrigenDescuento { get; set; }

        [StringLength(40)]
        public string Nombre { get; set; }
    }
}
