namespace ERP_Frontend.Shared.DTOs.XMLImport;

/// <summary>
/// Outcome of analysing one XML invoice against the database: supplier match, duplicate check,
/// per-line match counters and currency conversion settings.
/// </summary>
public class XMLImportResultDTO
{
    public bool Exitoso { get; set; }
    public string Mensaje { get; set; } = string.Empty;

    public XMLFacturaImportDTO? FacturaParsed { get; set; }

    public bool ProveedorEncontrado { get; set; }
    public int? IdProveedorEncontrado { get; set; }
    public string? NombreProveedorEncontrado { get; set; }

    /// <summary>
    /// When true, IdFacturaExistente points at the invoice already stored with the same data.
    /// </summary>
    public bool FacturaYaExiste { get; set; }
    public long? IdFacturaExistente { get; set; }

    /// <summary>
    /// The line counters are independent tallies; a bonus line can also be counted as found or not
    /// found.
    /// </summary>
    public int TotalLineas { get; set; }
    public int LineasEncontradas { get; set; }
    public int LineasNoEncontradas { get; set; }
    public int LineasConDiscrepanciaTarifa { get; set; }
    public int LineasMultiplesCoincidencias { get; set; }
    public int LineasBonificacion { get; set; }

    public List<XMLLineaDetalleDTO> LineasProcesadas { get; set; } = new();

    /// <summary>
    /// True only when no line is left unmatched or ambiguous; tariff discrepancies and bonus lines
    /// do not block it.
    /// </summary>
    public bool TodosProductosAsignados => LineasNoEncontradas == 0 && LineasMultiplesCoincidencias == 0;

    // Multi-moneda
    public bool ConvertirMoneda { get; set; }
    /// <summary>
    /// Defaults to 1 so that amounts stay unchanged when ConvertirMoneda is false.
    /// </summary>
    public decimal TipoCambioConversion { get; set; } = 1m;
    public string MonedaDestino { get; set; } = string.Empty;
}
