/*
 * Holds the settings that bind a local point-of-sale service to one taxpayer. These are an access
 * code, terminal and branch ids, the scale's serial port and baud rate, the local printer choice
 * and print type, and an optional separate order endpoint. The length annotations cap the text
 * fields for DataAnnotations validation, and CodigoAcceso is required. The printer fields start as
 * false, an empty name and type 1; the other optional fields start null. The two methods turn the
 * nullable order settings into plain yes or no answers.
 */
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.ERPService.DTOs
{
    /// <summary>
    /// Clase DTO utilizada en la comunicación con el Web API 
    /// </summary>
    public partial class ConfiguracionServicioDTO
    {
        /// <summary>
        /// Identificador del contribuyente dueño de la configuración
        /// </summary>
        public int IdContribuyente { get; set; }

        /// <summary>
        /// CodigoAcceso para enlazar el servicio con el sistema
        /// </summary>
        [Required]
        [MaxLength(80)]
        public string CodigoAcceso { get; set; } = null!;

        /// <summary>
        /// IdTerminal del servicio WinFA
        /// </summary>
        [MaxLength(5)]
        public string? IdTerminal { get; set; }

        /// <summary>
        /// IdSucursal donde esta el servicio WinFA
        /// </summary>
        [MaxLength(3)]
        public string? IdSucursal { get; set; }

        /// <summary>
        /// Puerto COM prederterminado de que esta conectada la balanza
        /// </summary>
        [MaxLength(10)]
        public string? PuertoCOM { get; set; }

        /// <summary>
        /// Indica si se enviaran lo pedidos guardados localmente
        /// </summary>
        public bool? UsaPedidosLocales { get; set; }

        /// <summary>
        /// URL para enviar pedidos en caso de que UsaPedidosLocales este habilitado
        /// </summary>
        [MaxLength(80)]
        public string? UrlservicioPedidos { get; set; }

        /// <summary>
        /// Velocidad de la balanza en Baudios
        /// </summary>
        public int? BaudRateBalanza { get; set; }

        /// <summary>
        /// Indica si se usa la impresora incluida en la compu de caja
        /// </summary>
        public bool? UsaImpresoraLocal { get; set; } = false;

        /// <summary>
        /// Indica el nombre de la impresora de la compu de caja que se usará
        /// </summary> 
        public string? NombreImpresora { get; set; } = string.Empty;

        /// <summary>
        /// Identifica si se detecta el puerto automaticamente 
        /// </summary>
        public bool? AutoDetectarPuertoBalanza { get; set; }

        /// <summary>
        /// Identifica el tipo de impresión 1: Numerica 2: Texto
        /// </summary>
        public int? TipoImpresion { get; set; } = 1;

        /// <summary>
        /// Nombre del contribuyente
        /// </summary>
        public string? NombreContribuyente { get; set; }

        /// <summary>
        /// Indica si hay un servicio de pedidos diferente al de FE
        /// </summary>
        public bool HayServicioDePedidosLocales() {
            // True only when the flag is set and a URL is present. A null flag counts as false,
            // and a whitespace-only URL still counts as present. Example: flag true with a null
            // URL gives false.
            return UsaPedidosLocales.GetValueOrDefault() && !String.IsNullOrEmpty(UrlservicioPedidos);
        }

        /// <summary>
        /// Indica si se muestra el boton de pedidos locales en el menú principal
        /// </summary>
        public bool PedidosLocalesEnMenu() {
            // Reads only the flag, so the menu entry can show even when
            // HayServicioDePedidosLocales is false because no URL is set.
            return UsaPedidosLocales.GetValueOrDefault();
        }
    }
}
