namespace ERP_Frontend.Shared.DTOs
{
    public class Base64Response
    {
        /// <summary>
        /// Holds Base64 text; null until assigned.
        /// </summary>
        public string Content { get; set; }
    }
}
