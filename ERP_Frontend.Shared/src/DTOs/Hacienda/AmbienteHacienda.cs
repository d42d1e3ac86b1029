namespace ERP_Frontend.Shared.DTOs.Hacienda
{
    /// <summary>
    /// Starts at 1, so a default 0 value matches neither environment.
    /// </summary>
    public enum AmbienteHacienda
    {
        Produccion = 1,
        Staging
    }
}
