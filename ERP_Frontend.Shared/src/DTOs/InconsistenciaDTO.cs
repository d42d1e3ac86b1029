namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Ordered from lowest to highest. The default value is Baja.
    /// </summary>
    public enum SeveridadInconsistencia
    {
        Baja,
        Media,
        Alta
    }

    /// <summary>
    /// The kinds of data inconsistency a check can report.
    /// </summary>
    public enum TipoInconsistencia
    {
        ExistenciaDiferente,
        FacturaSinIdProducto,
        FacturaAnuladaSinReversion,
        BitacoraSinDocumento,
        DocumentoSinBitacora,
        AuditSinBitacora,
        CodigoDuplicado
    }
}
