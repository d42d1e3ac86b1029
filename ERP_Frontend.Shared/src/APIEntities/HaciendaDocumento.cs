namespace ERP_Frontend.Shared.APIEntities
{
    public class HaciendaDocumento
    {
        public string codigo { get; set; }
        public string descripcion { get; set; }
    }
}
