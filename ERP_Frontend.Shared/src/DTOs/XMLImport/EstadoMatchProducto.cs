namespace ERP_Frontend.Shared.DTOs.XMLImport
{
    /// <summary>
    /// Estado del match de un producto de la factura XML
    /// </summary>
    public enum EstadoMatchProducto
    {
        /// <summary>
        /// Pendiente is the default value, meaning no match has been attempted yet.
        /// </summary>
        Pendiente,
        Encontrado,
        NoEncontrado,
        MultiplesCoincidencias,
        AsignadoManualmente
    }
}
