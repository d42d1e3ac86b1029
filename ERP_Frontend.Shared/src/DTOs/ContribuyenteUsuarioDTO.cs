using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Composite key: one row per taxpayer and user pair.
    /// </summary>
    public class ContribuyenteUsuarioDTO
    {
        [Key]
        public int IdContribuyente { get; set; }
        [Key]
        public int IdUsuario { get; set; }
        public bool Administrador { get; set; }
        [StringLength(50)]
        public string? CodigoAccesoRapido { get; set; }
    }
}
