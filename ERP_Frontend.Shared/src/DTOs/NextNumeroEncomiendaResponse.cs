/*
 * Wraps the parcel number in an object so it serializes as a JSON object rather than a bare
 * number.
 */
namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Respuesta del siguiente número de encomienda
/// </summary>
public class NextNumeroEncomiendaResponse
{
    public int NumeroEncomienda { get; set; }
}
