namespace ERP_Frontend.Shared.APIEntities
{
    public class ClientEmail
    {
        public long IdDocumento { get; set; }
        public string Correo { get; set; }
    }
}
