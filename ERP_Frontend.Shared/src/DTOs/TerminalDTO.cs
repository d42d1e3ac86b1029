/*
 * Holds one point-of-sale terminal of a branch, keyed by IdSucursal, IdTerminal and
 * IdContribuyente together, with its default price type, document settings and device options. The
 * Proxy properties give non-nullable bools over the nullable stored flags. ToJson and IsNewRecord
 * follow the same rules as in SucursalDTO.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace ERP_Frontend.Shared.DTOs
{
    public class TerminalDTO
    {
        public TerminalDTO()
        {
            UsuarioAccesos = new HashSet<UsuarioAccesoDTO>();
        }

        [Key]
        [StringLength(3)]
        public string IdSucursal { get; set; } = null!;
        [Key]
        [StringLength(5)]
        public string IdTerminal { get; set; } = null!;

        [Key]
        public int IdContribuyente { get; set; }
        public short? IdTipoPrecio { get; set; }
        public int? IdOrigenDocumento { get; set; }
        [StringLength(2)]
        public string? IdTipoDocumentoDefecto { get; set; }
        [StringLength(50)]
        public string? Nombre { get; set; }
        public bool? SustituyeTabPorEnter { get; set; }
        public bool? BuscaProdTiempoReal { get; set; }
        public bool? BuscaClientTiempoReal { get; set; }
        public bool? UsaDatafonoBn { get; set; }
        /// <summary>
        /// Reads null as false and writes straight through, so setting it to false stores false
        /// rather than leaving null.
        /// </summary>
        public bool UsaDatafonoBnProxy { get => UsaDatafonoBn ?? false; set => UsaDatafonoBn = value; }
        [StringLength(10)]
        public string? BndatafonoId { get; set; }
        public bool? BloqueaSelectorTipoPrecio { get; set; }
        public bool BloqueaSelectorTipoPrecioProxy { get => BloqueaSelectorTipoPrecio ?? false; set => BloqueaSelectorTipoPrecio = value; }
        public bool EsTactil { get; set; }
        [StringLength(10)]
        public string? FormatoImpresion { get; set; }

        public virtual SucursalDTO? Sucursal { get; set; } = null!;
        public virtual ICollection<UsuarioAccesoDTO> UsuarioAccesos { get; set; }
        /// <summary>
        /// Starts as an empty list, while UsuarioAccesos is filled in by the constructor.
        /// </summary>
        public virtual ICollection<TerminalOtrosValoresDTO>? TerminalOtrosValores { get; set; } = new List<TerminalOtrosValoresDTO>();


        public string ToJson()
        {
            return JsonSerializer.Serialize(this);
        }

        public bool IsNewRecord()
        {
            return IdContribuyente < 1;
        }
        





    }
}
