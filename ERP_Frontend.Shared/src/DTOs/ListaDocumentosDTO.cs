using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Row of the document listing; Fecha is preformatted text, while FechaEmision holds the typed
/// value.
/// </summary>
public class ListaDocumentosDTO
{
    public long IdFactura { get; set; }
    
    public string? Fecha { get; set; }

    public string? Consecutivo { get; set; }

    public decimal Total { get; set; }

    public decimal Descuentos { get; set; }

    public decimal Impuestos { get; set; }

    public string? HaciendaEstado { get; set; }

    /// <summary>
    /// Numeric status code, separate from the tax authority status held in HaciendaEstado.
    /// </summary>
    public byte Estado { get; set; }

    public string? TipoDocumento { get; set; }
    
    public DateTime FechaEmision { get; set; }
    
    public decimal TotalGravado {get; set;}
    public decimal TotalExonerado {get;set;}
    public decimal TotalExento {get;set;}
    public decimal TotalOtrosCargos {get;set;}    
    public decimal TotalIVADevuelto {get;set;}
    public string? IdReceptor {get;set;}
    public string? NombreReceptor {get;set;}
    public decimal Subtotal {get;set;}
    [StringLength(2)]
    public string CondicionVenta { get; set; } = null!;
    /// <summary>
    /// These non-nullable strings have no initialiser, so they stay null until the data fills them.
    /// </summary>
    public string IdTipoDocumento {get;set;}
    public string IdEmisor {get;set;}
    public string NombreEmisor {get;set;}
    public string ConsecutivoEmisor {get;set;}
    public string? NumeroConsecutivoAceptacion {get;set;}
    public DateTime FechaRegistro {get;set;}
    public int EstadoCliente {get;set;}
    public string? ClaveAfecta {get;set;}
    public string? CorreoReceptor {get;set;}
    public string? Clave { get; set; }
    public string Moneda {get;set;}
    public string? MonedaDescripcion {get;set;}
    /// <summary>
    /// An int flag rather than a bool, kept as it comes from the data.
    /// </summary>
    public int Anulado {get;set;}
    public string? CondicionImpuestoDescripcion {get;set;}
    public bool Sustituido {get;set;}
    public bool ComprobanteElectronico {get;set;}
    public string? Sucursal {get;set;}
}
