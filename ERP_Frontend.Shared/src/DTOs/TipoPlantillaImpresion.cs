namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Stored as short. The first member is 1, so 0 is not a defined template type.
    /// </summary>
    public enum TipoPlantillaImpresion : short
    {
        Barcode = 1,
        Label
    }
}
