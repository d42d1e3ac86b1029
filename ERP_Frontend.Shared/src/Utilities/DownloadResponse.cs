namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// FileContent is a string, so binary file data has to travel in a text encoding.
    /// </summary>
    public class DownloadResponse
    {
        /// <summary>
        /// Nombre del archivo descargado
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Extensión del archivo
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Contenido del archivo
        /// </summary>
        public string FileContent { get; set; }
    }
}
