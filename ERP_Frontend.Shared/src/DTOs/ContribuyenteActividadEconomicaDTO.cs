using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Links a taxpayer to an economic activity code of at most six characters; ActividadPrincipal
    /// marks the main one.
    /// </summary>
    public class ContribuyenteActividadEconomicaDTO
    {
        public int IdContribuyente { get; set; }
        [StringLength(6)]
        public string? IdActividadEconomica { get; set; }
        public bool ActividadPrincipal { get; set; }
        public string? Nombre { get; set; }
    }
}
