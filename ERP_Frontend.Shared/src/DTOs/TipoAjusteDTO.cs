/*
 * Names one adjustment type by id, with a name of up to 20 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    public class TipoAjusteDTO
    {
        public int IdTipoAjuste { get; set; }
        [StringLength(20)]
        public string Nombre { get; set; } = null!;
    }
}
