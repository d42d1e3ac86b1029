namespace ERP_Frontend.Shared.FilterBuilder
{
    /// <summary>
    /// Interfaz común para DTOs que soportan filtrado de clientes
    /// </summary>
    public interface IClientFilterable
    {
        /// <summary>
        /// Contract used to filter client lists. Every implementing DTO exposes the same fields.
        /// </summary>
        int IdContribuyente { get; }
        bool Estado { get; }
        string Nombre { get; }
        string CorreoElectronico { get; }
        string IdentificacionNumero { get; }
        /// <summary>
        /// This is nullable, unlike Estado, so a filter has to handle null as "unknown".
        /// </summary>
        bool? Activo { get; }
        /// <summary>
        /// The branch id is a string here.
        /// </summary>
        string IdSucursal { get; }
        bool? EsPatentado { get; }
    }

}
