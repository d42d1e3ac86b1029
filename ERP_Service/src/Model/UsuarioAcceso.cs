using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Rows are keyed by IdAcceso alone, so the model does not stop two grants for the same user,
/// contribuyente, branch and terminal.
/// </summary>
[Table("UsuarioAcceso")]
public class UsuarioAcceso
{
    /// <summary>
    /// The caller assigns IdAcceso; the database does not generate it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdAcceso { get; set; }

    public int IdUsuario { get; set; }

    public int IdContribuyente { get; set; }


    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    public bool Supervisor { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? Caducidad { get; set; }

    /// <summary>
    /// Stored with two decimals, so the database rounds any extra places, e.g. 12.345 is kept as
    /// 12.35. Null and 0 are distinct values.
    /// </summary>
    [Column(TypeName = "decimal(16, 2)")]
    public decimal? MaxDescuento { get; set; }

    public bool Activo { get; set; }

    public bool Inventario { get; set; }

    public bool CuentasPorCobrar { get; set; }

    public bool CuentasPorPagar { get; set; }

    public bool Facturar { get; set; }

    public bool Devolucion { get; set; }

    public bool Cierre { get; set; }

    public bool Eliminado { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    [StringLength(20)]
    [Unicode(false)]
    public string? CodigoSupervisor { get; set; }

    [Column("RC_BorrarLineas")]
    public bool RcBorrarLineas { get; set; }

    public bool PermiteAnularDocumentos { get; set; }

    /// <summary>
    /// From here most flags are nullable. Null is neither true nor false, so a check such as Flag
    /// == true yields false for it.
    /// </summary>
    public bool? SoloAccesoLocal { get; set; }

    public bool? Consignaciones { get; set; }

    public bool? Productos { get; set; }

    public bool? Informes { get; set; }

    public bool? BloquearEnCadaPedidoLocal { get; set; }

    public bool? Proveedores { get; set; }

    public bool? Clientes { get; set; }

    public bool? Proformas { get; set; }

    public bool? Pedidos { get; set; }

    public bool? ListaPedidosLocales { get; set; }

    public bool? IngresarPedidosLocales { get; set; }

    public bool? OpcionesJalvofen { get; set; }

    public bool? ProductosEditar { get; set; }

    public bool? ListaFacturas { get; set; }

    public bool? BloqueoCierreCaja { get; set; }

    public bool? PedidosTemporales { get; set; }

    public bool? PedidosBorrar { get; set; }

    public bool? Dashboard { get; set; }

    public bool? EditaFacturaCompra { get; set; }

    public bool? ClientesEditar { get; set; }

    public bool? Usuarios { get; set; }

    public bool? Sucursales { get; set; }

    public bool? ListaCierreCaja { get; set; }

    public bool? EliminaProformas { get; set; }

    public bool? BloquearEnCadaFactura { get; set; }

    public bool? AplicaTomaFisica { get; set; }

    /// <summary>
    /// Not nullable here, while Sucursal has a nullable flag of the same name.
    /// </summary>
    public bool PermiteEditarPrecioVenta { get; set; }

    public bool? GastosNoFacturados { get; set; }

    public bool? FacturarPedidosLocales { get; set; }

    public bool? EliminarPedidosLocales { get; set; }

    public bool? ReportesFinancieros { get; set; }

    public bool? PermiteEditarExistencias { get; set; }

    public bool? DevolucionProveedores { get; set; }

    public bool? PermiteClonarDocumentos { get; set; }

    public bool? VinculacionProductos { get; set; }

    public bool? RequiereSupervisorAbrirCajon { get; set; }

    public bool? RequiereSupervisorEditarPrecio { get; set; }

    /// <summary>
    /// With IdContribuyente and IdTerminal this matches the Terminal key in shape and length. No
    /// foreign key is declared, though, so the model does not check that the terminal exists.
    /// </summary>
    [Required]
    [StringLength(3)]
    [Unicode(false)]
    public string IdSucursal { get; set; } = null!;

    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string IdTerminal { get; set; } = null!;

    /// <summary>
    /// Required link, so IdUsuario must refer to an existing Usuario.
    /// </summary>
    [ForeignKey("IdUsuario")]
    [InverseProperty("UsuarioAccesos")]
    public virtual Usuario IdUsuarioNavigation { get; set; } = null!;
}
