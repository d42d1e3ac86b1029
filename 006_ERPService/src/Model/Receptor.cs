/*
 * A customer record scoped by IdContribuyente, holding identification, address codes, phone and
 * fax, email, and credit terms: limit, term, current balance and price tier. The id is supplied by
 * the caller rather than generated. No foreign key links it to FacturaOffline.IdReceptor.
 */
using System;

namespace ERP_Service.Model;

public partial class Receptor
{
    public int IdReceptor { get; set; }

    public string IdentificacionTipo { get; set; } = null!;

    public string? IdentificacionNumero { get; set; }

    public string? IdentificacionExtranjero { get; set; }

    public string Nombre { get; set; } = null!;

    public string? NombreComercial { get; set; }

    public int? Provincia { get; set; }

    public int? Canton { get; set; }

    public int? Distrito { get; set; }

    public byte? Barrio { get; set; }

    public string? OtrasSenas { get; set; }

    public string? TelCodigoPais { get; set; }

    public int? TelNumTelefono { get; set; }

    public string? FaxCodigoPais { get; set; }

    public int? FaxNumTelefono { get; set; }

    public string? CorreoElectronico { get; set; }

    public decimal LimiteCredito { get; set; }

    public short? PlazoCredito { get; set; }

    public short? IdTipoPrecio { get; set; }

    public decimal SaldoActual { get; set; }

    public string? Observaciones { get; set; }

    public bool Estado { get; set; }

    public DateTime FechaModifica { get; set; }

    public DateTime FechaRegistro { get; set; }

    public int IdContribuyente { get; set; }
}
