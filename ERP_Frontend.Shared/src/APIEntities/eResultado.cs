namespace ERP_Frontend.Shared.APIEntities
{
    public class eResultado
    {
        /// <summary>
        /// Estado starts true, so a result counts as successful unless something sets it to false.
        /// </summary>
        public bool Estado { get; set; } = true;
        public object Valor { get; set; }
        public string Msj { get; set; }
    }
}
