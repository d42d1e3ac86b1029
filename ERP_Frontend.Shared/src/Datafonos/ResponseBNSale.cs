namespace ERP_Frontend.Shared.Datafonos
{
    /// <summary>
    /// Card terminal sale result. Most fields are strings exactly as the terminal returned them.
    /// </summary>
    public class ResponseBNSale
    {
        public bool Aprobado { get; set; }
        public string Comercio { get; set; }
        public string Terminal { get; set; }
        /// <summary>
        /// The amount is text and must be parsed before any arithmetic.
        /// </summary>
        public string montoTransaccion { get; set; }
        public string Respuesta { get; set; }
        public string Autorizacion { get; set; }
        public string Tarjeta { get; set; }
        public string NombreTarjeta { get; set; }
        public string Referencia { get; set; }
        public string Invoice { get; set; }
    }
}
