namespace ERP_Frontend.Shared.APIEntities
{
    public class ProformaEmail
    {
        public string proformahtml { get; set; }
        public string Correo { get; set; }
        public string NombreCliente { get; set; }
    }
}
