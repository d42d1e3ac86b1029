/*
 * Carries one branch's configuration for a taxpayer, keyed by IdSucursal together with
 * IdContribuyente, mostly as nullable switches, texts and limits. The nullable bools keep an unset
 * option distinct from an explicit false. A few properties start with defaults for when a branch
 * is created in code. ReceptorReciboDTO.ReplaceBranchInfo reads InfoDeSucursalEnTiquetes and
 * Nombre from it. Besides data, the class offers IsNewRecord to tell unsaved records apart, ToJson
 * to serialise the whole object and IsValidUrl to check web addresses.
 */
using ERP_Frontend.Shared.Attributes;
using ERP_Frontend.Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs
{
    public class SucursalDTO
    {
        /// <summary>
        /// Starts the navigation collections empty, so products or terminals can be added without
        /// creating the collections first.
        /// </summary>
        public SucursalDTO()
        {
            Productos = new HashSet<ProductoDTO>();
            Terminals = new HashSet<TerminalDTO>();
        }
        /// <summary>
        /// Two [Key] attributes make IdSucursal and IdContribuyente a composite key, so the same
        /// branch code can exist under different taxpayers.
        /// </summary>
        [Key]
        [StringLength(3)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "El código de la sucursal es requerido")]
        public string IdSucursal { get; set; } = null!;

        [Key]
        public int IdContribuyente { get; set; }

        [StringLength(50)]
        [Required(AllowEmptyStrings = false, ErrorMessage = "El nombre de la sucursal es requerido")]
        public string Nombre { get; set; } = null!;
        public bool? LecturaCodigoBalanza { get; set; }

        /// <summary>
        /// Checked by ReceptorReciboDTO.ReplaceBranchInfo, which treats null as false and, when
        /// true, puts Nombre in place of the taxpayer name.
        /// </summary>
        public bool? InfoDeSucursalEnTiquetes { get; set; }
        [StringLength(60)]
        public string? CorreoElectronico { get; set; }
        [StringLength(20)]
        public string? Telefono { get; set; }
        public int? IdProvincia { get; set; }
        public int? IdCanton { get; set; }
        public int? Distrito { get; set; }
        [StringLength(50)]
        public string? Barrio { get; set; }
        public bool? ValidaCxcVencidasAlFacturar { get; set; }
        public bool? PermiteClientesRepetidos { get; set; }
        [StringLength(250)]
        public string? OtrasSenas { get; set; }
        public int? IdBarcodeSettings { get; set; }
        public short? CopiasFactura { get; set; } 
        [OptionalStringWithLength(3, 80)]
        public string? NaturalezaDescuento { get; set; }
        public bool? FacturacionHorizontal { get; set; }
        public decimal? TasaInteres { get; set; }
        public short? CopiasRecibos { get; set; }
        [StringLength(500)]
        public string? TextoProformas { get; set; }
        /// <summary>
        /// Defaults to true, so a branch built in code shows the subtotal column unless set
        /// otherwise. A payload that sends null still overwrites the default.
        /// </summary>
        public bool? HabilitaColumnaSubtotal { get; set; } = true;
        public bool? HabilitaColumnaDescuento { get; set; }
        public bool? DescuentoEnTiquetes { get; set; }
        [StringLength(60)]
        public string? NombreClientePedidosL { get; set; }
        public bool? HabilitaBloqueoPantalla { get; set; }
        public bool? IncluyeTotalDolaresTiquete { get; set; }
        public bool? HabilitaBtnImpServicio { get; set; } 
        public bool? HabilitaBtnGuardarSinImprimir { get; set; } 
        public bool? OcultarVentanaConfirmarVuelto { get; set; }
        public bool? OcultarVentanaVuelto { get; set; }
        public bool? PermiteEditarNombreTiquete { get; set; }
        public bool? CierreCajaPorTerminal { get; set; }
        public bool? OrdenarLineasEnTiquete { get; set; }
        /// <summary>
        /// Starts at 1 when not supplied; TipoBusquedaClientes has no default and stays null.
        /// </summary>
        public short? TipoBusquedaProductos { get; set; } = 1;
        public short? TipoBusquedaClientes { get; set; }
        public bool? MuestraNombreComercialLista { get; set; }
        [StringLength(20)]
        public string? CodigoClienteJalvofenMenudeo { get; set; }
        public bool? EspacioFirmaTiqueteContado { get; set; }
        public int? IdReceptorDefecto { get; set; }
        public bool? AgrupaProductosEnTiquete { get; set; }
        /// <summary>
        /// Defaults to true like HabilitaColumnaSubtotal, while the other purchase display switches
        /// start null.
        /// </summary>
        public bool? MostrarSubTotalFcompra { get; set; } = true;
        public bool? MostrarMontoTotalFcompra { get; set; }
        public bool? MostrarStockFcompra { get; set; }
        public bool? MostrarPutilidadFcompra { get; set; }
        public int? PageLengthDataTable { get; set; }
        [StringLength(500)]
        public string? TextoFacturaCredito { get; set; }
        [StringLength(500)]
        public string? TextoFacturaContado { get; set; }
        public bool? HabilitaimpresionA5 { get; set; }
        public bool? UsaEquivalencias { get; set; }
        public bool? HabilitaAjusteCero {get; set;}
        public bool? TiqueteSimplificadoDefecto {get; set;}
        [StringLength(3)]
        public string? TipoImpresionDocumentoCredito {get; set;}
        [StringLength(2)]
        public string? IdTipoManejoDescuentos {get; set;}
        public bool? HabilitaDescuentosRecibosCxc {get; set;}
        public bool? PermiteEditarPrecioVenta {get; set;}
        [StringLength(2)]
        public string? PrecioVentaEdita {get; set;}
        public bool? HabilitaSelectorPrecioProgresivo {get; set;}
        public bool? UsaTipoPrecioPorCliente {get; set;}
        public bool? MuestraTelReceptorLista {get; set;}
        public short? CopiasFacCredito {get; set;}
        public bool? Encomiendas {get; set;}
        public short? CopiasEncomienda {get; set;}
        public bool? PermiteDecimalesEnUnidades {get; set;}
        public bool? UsaTarifasAgropecuarias { get; set; }
        public bool? MuestraTerminalEnTiquete {get; set;}
        /// <summary>
        /// Marked obsolete with a message saying the field is ignored. Code that reads or writes it
        /// gets a compiler warning, but it still takes part in serialisation.
        /// </summary>
        [Obsolete("El sistema ahora usa un único modo dinámico. Este campo se ignora.")]
        public int? ModoInventarioAgropecuario {get; set;}
        public bool? PermiteEditarDescripcionProducto {get; set;}
        public bool? DesactivaValidacionTarifas {get; set;}
        public bool? HabilitaPresentacionesProducto {get; set;}
        public bool? HabilitaGastosNoFacturados {get; set;}
        public bool? HabilitaCompraSimplificada {get; set;}
        public bool? HabilitaImportacionXML { get; set; }
        public int? LimiteImportacionXMLSemanal { get; set; }
        public int? IdRutaEncomiendaDefecto { get; set; }
        public int? IdDestinoEncomiendaDefecto { get; set; }
        public long? IdProductoEncomiendaDefecto { get; set; }
        public bool? MuestraCodigoProductoEnTiquete { get; set; }
        public bool? ExistenciaSoloLectura { get; set; }
        public bool? ValidarStockProforma { get; set; }
        public bool? MuestraTipoCambio { get; set; }
        public string? TextoFirmaTiquete { get; set; }
        public bool? DesactivaCuentasPorCobrar { get; set; }
        
        public virtual ICollection<ProductoDTO> Productos { get; set; }
        public virtual ReceptorDTO? IdReceptorDefectoNavigation { get; set; }
        public virtual ICollection<TerminalDTO> Terminals { get; set; }
        /// <summary>
        /// Not nullable and defaults to 4, so it always has a value even when a payload leaves it
        /// out.
        /// </summary>
        public int MaxDocumentosEnCurso { get; set; } = 4;


        /// <summary>
        /// Treats a zero or negative IdContribuyente, which includes the int default, as a record
        /// not yet saved. TerminalDTO uses the same rule.
        /// </summary>
        public bool IsNewRecord()
        {
            return IdContribuyente < 1;
        }

        /// <summary>
        /// Serialises every public property, navigation collections included, with default
        /// JsonSerializer options. NombreCliente is skipped because of its JsonIgnore.
        /// </summary>
        public string ToJson()
        {
            return JsonSerializer.Serialize(this);
        }
        public bool IsValidUrl(string url)
        {
            try
            {
                var uriResult = new Uri(url);
                return uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps;
            }
            catch
            {
                Console.WriteLine("URL no es válida :" + url);
                return false;
            }
        }

        /// <summary>
        /// Excluded from JSON in both directions, so it only exists in memory on the side that sets
        /// it.
        /// </summary>
        [JsonIgnore]
        public string? NombreCliente { get; set; }

    }
}
