/*
 * Carries a parcel shipment together with the invoice data needed to bill it: sender and recipient
 * details, route and destination, sale terms, amounts and state. Validation attributes bound field
 * lengths and mark required fields with Spanish messages. Read-only properties turn stored codes
 * into display text, such as Estado 1, 2 and 3 into Activa, Entregada and Cancelada, and any other
 * value into Desconocido. System.Text.Json writes these properties on output and skips them on
 * input. Navigations marked JsonIgnore never travel in JSON, while the route and destination do,
 * and RutaNombre and DestinoNombre read from those two.
 */
using ERP_Frontend.Shared.Constants;
using ERP_Frontend.Shared.DTOs;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// DTO principal para encomiendas
/// </summary>
public class EncomiendaDTO
{
    public EncomiendaDTO()
    {
        // The property has no initializer, so this assignment is what keeps DetalleEncomienda from
        // being null on a new instance.
        DetalleEncomienda = new HashSet<DetalleEncomiendaDTO>();
    }

    public long IdEncomienda { get; set; }

    public long IdFactura { get; set; }

    [Required(ErrorMessage = "El número de encomienda es requerido")]
    public int NumeroEncomienda { get; set; }

    public int IdContribuyente { get; set; }

    [StringLength(3)]
    public string? IdSucursal { get; set; }

    [StringLength(5)]
    public string? IdTerminal { get; set; }

    // Emisor
    public int? IdEmisor { get; set; }

    [StringLength(100)]
    [Required(ErrorMessage = "El nombre del emisor es requerido")]
    public string EmisorNombre { get; set; } = null!;

    [StringLength(2)]
    public string? EmisorTipoIdentificacion { get; set; }

    [StringLength(20)]
    public string? EmisorNumeroIdentificacion { get; set; }

    [StringLength(160)]
    [EmailAddress(ErrorMessage = "El correo electrónico no es válido")]
    public string? EmisorCorreoElectronico { get; set; }

    [StringLength(250)]
    public string? EmisorDireccion { get; set; }

    [StringLength(20)]
    public string? EmisorTelefono { get; set; }

    [StringLength(6)]
    public string? EmisorCodigoActividad { get; set; }

    // Receptor
    public int? IdReceptor { get; set; }

    [StringLength(100)]
    [Required(ErrorMessage = "El nombre del receptor es requerido")]
    public string ReceptorNombre { get; set; } = null!;

    [StringLength(2)]
    public string? ReceptorTipoIdentificacion { get; set; }

    [StringLength(20)]
    public string? ReceptorNumeroIdentificacion { get; set; }

    [StringLength(160)]
    [EmailAddress(ErrorMessage = "El correo electrónico no es válido")]
    public string? ReceptorCorreoElectronico { get; set; }

    [StringLength(250)]
    public string? ReceptorDireccion { get; set; }

    [StringLength(20)]
    public string? ReceptorTelefono { get; set; }

    [StringLength(6)]
    public string? ReceptorCodigoActividad { get; set; }

    // Ruta y Destino
    [Required(ErrorMessage = "La ruta es requerida")]
    public int IdRuta { get; set; }

    [Required(ErrorMessage = "El destino es requerido")]
    public int IdDestino { get; set; }

    // Información de la factura
    [StringLength(2)]
    [Required(ErrorMessage = "El tipo de documento es requerido")]
    public string IdTipoDocumento { get; set; } = null!;

    [StringLength(2)]
    [Required(ErrorMessage = "La condición de venta es requerida")]
    public string CondicionVenta { get; set; } = null!;

    public int? PlazoCreditoEnDias { get; set; }

    [StringLength(2)]
    public string? IdMedioPago { get; set; }

    public List<MedioPagoFacturaDTO>? MedioPagoFacturas { get; set; }

    /// <summary>
    /// Defaults to the ISO 4217 code for the Costa Rican colón, while TipoCambio stays null unless
    /// set.
    /// </summary>
    [StringLength(3)]
    public string? Moneda { get; set; } = "CRC";

    public decimal? TipoCambio { get; set; }

    [StringLength(6)]
    public string? CodigoActividad { get; set; }

    // Fechas
    [Required(ErrorMessage = "La fecha de emisión es requerida")]
    public DateTime FechaEmision { get; set; }

    [Required(ErrorMessage = "La hora de envío es requerida")]
    public TimeSpan HoraEnvio { get; set; }

    public DateTime? FechaEntrega { get; set; }

    // Campos específicos
    [StringLength(10)]
    [Required(ErrorMessage = "Debe indicar a quién facturar")]
    public string FacturarA { get; set; } = null!;

    [StringLength(10)]
    [Required(ErrorMessage = "Debe indicar el lugar de pago")]
    public string LugarPago { get; set; } = null!;

    // Montos
    public decimal SubTotal { get; set; }

    public decimal TotalDescuentos { get; set; }

    public decimal TotalVentaNeta { get; set; }

    public decimal TotalImpuesto { get; set; }

    public decimal TotalVenta { get; set; }

    // Estado
    public int Estado { get; set; } = EncomiendaDefaults.EstadoActiva; // 1=Activa, 2=Entregada, 3=Cancelada

    // Auditoría
    public bool Eliminado { get; set; }

    /// <summary>
    /// Stamped with local time when the object is built; deserialization replaces it with the
    /// incoming value when one is present.
    /// </summary>
    public DateTime FechaRegistro { get; set; } = DateTime.Now;

    public DateTime? FechaModifica { get; set; }

    public int IdUsuario { get; set; }

    public int? IdUsuarioModifica { get; set; }

    [StringLength(500)]
    public string? Observaciones { get; set; }

    // Navegación
    public virtual ICollection<DetalleEncomiendaDTO> DetalleEncomienda { get; set; }

    /// <summary>
    /// Excluded from JSON in both directions, so a received shipment never has its invoice filled
    /// from the payload.
    /// </summary>
    [JsonIgnore]
    public virtual FacturaDTO? Factura { get; set; }

    [JsonIgnore]
    public virtual ReceptorDTO? EmisorNavigation { get; set; }

    [JsonIgnore]
    public virtual ReceptorDTO? ReceptorNavigation { get; set; }

    public virtual RutaDTO? RutaNavigation { get; set; }

    public virtual DestinoDTO? DestinoNavigation { get; set; }

    [JsonIgnore]
    public virtual UsuarioDTO? UsuarioNavigation { get; set; }

    [JsonIgnore]
    public virtual UsuarioDTO? UsuarioModificaNavigation { get; set; }

    // Propiedades calculadas
    public string EstadoDescripcion => Estado switch
    {
        1 => "Activa",
        2 => "Entregada",
        3 => "Cancelada",
        _ => "Desconocido"
    };

    /// <summary>
    /// Compares without regard to case, so EMISOR gives Emisor, while null, empty or any other text
    /// gives Receptor.
    /// </summary>
    public string FacturarADescripcion => FacturarA?.ToLower() == "emisor" ? "Emisor" : "Receptor";

    /// <summary>
    /// Follows the same rule as FacturarADescripcion: only oficina, in any case, gives Oficina, and
    /// everything else, including null, gives Destino.
    /// </summary>
    public string LugarPagoDescripcion => LugarPago?.ToLower() == "oficina" ? "Oficina" : "Destino";

    /// <summary>
    /// Only codes 01 and 04 have a name here, so a code such as 09 reads as Otro.
    /// </summary>
    public string TipoDocumentoDescripcion => IdTipoDocumento switch
    {
        "01" => "Factura Electrónica",
        "04" => "Tiquete Electrónico",
        _ => "Otro"
    };

    /// <summary>
    /// Only 01 and 02 are named; other condition codes, and null, read as Otro.
    /// </summary>
    public string CondicionVentaDescripcion => CondicionVenta switch
    {
        "01" => "Contado",
        "02" => "Crédito",
        _ => "Otro"
    };

    /// <summary>
    /// Returns null when RutaNavigation was not loaded or sent, rather than throwing.
    /// </summary>
    public string? RutaNombre => RutaNavigation?.Nombre;

    /// <summary>
    /// Reads the Destino property of the destination and returns null when DestinoNavigation is
    /// absent.
    /// </summary>
    public string? DestinoNombre => DestinoNavigation?.Destino;
}
