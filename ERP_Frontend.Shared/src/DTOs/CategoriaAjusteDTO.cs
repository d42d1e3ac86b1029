namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Category referenced by AjusteDTO.IdCategoriaAjuste.
    /// </summary>
    public class CategoriaAjusteDTO
    {
        public int IdCategoriaAjuste { get; set; }

        public string Descripcion { get; set; } = null!;
    }
}
