using ERP_Frontend.Shared.Attributes;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs;
/// <summary>
///  Clase que representa los accesos a las funcionalidades del sistema de acuerdo al ID del usuario
/// </summary>
public class UsuarioAccesoDTO
{
    /// <summary>
    /// Internal keys are left out of the audit log, so changes to them are not recorded there.
    /// </summary>
    [ExcludeFromAuditLog]
    [Key]
    [DisplayName("ID Acceso")]
    public int IdAcceso { get; set; }

    [ExcludeFromAuditLog]
    [DisplayName("ID Usuario")]
    public int IdUsuario { get; set; }

    [ExcludeFromAuditLog]
    [DisplayName("ID Contribuyente")]
    public int IdContribuyente { get; set; }

    [DisplayName("Fecha Registro")]
    public DateTime FechaRegistro { get; set; }

    [DisplayName("Es Supervisor")]
    public bool Supervisor { get; set; }

    /// <summary>
    /// Null means the access has no expiry date.
    /// </summary>
    [DisplayName("Fecha Caducidad")]
    public DateTime? Caducidad { get; set; }

    /// <summary>
    /// Null means no maximum discount is set here.
    /// </summary>
    [DisplayName("Descuento Máximo")]
    public decimal? MaxDescuento { get; set; }

    [DisplayName("Activo")]
    public bool Activo { get; set; }

    [DisplayName("Permiso Inventario")]
    public bool Inventario { get; set; }
    
    [DisplayName("Permiso Cuentas por Cobrar")]
    public bool CuentasPorCobrar { get; set; }
    
    [DisplayName("Permiso Cuentas por Pagar")]
    public bool CuentasPorPagar { get; set; }
    
    [DisplayName("Permiso Facturar")]
    public bool Facturar { get; set; }
    
    [DisplayName("Permiso Devolución")]
    public bool Devolucion { get; set; }
    
    [DisplayName("Permiso Cierre")]
    public bool Cierre { get; set; }

    [DisplayName("Eliminado")]
    public bool Eliminado { get; set; }

    [DisplayName("Fecha Modificación")]
    public DateTime? FechaModifica { get; set; }

    /// <summary>
    /// Limited to 20 characters.
    /// </summary>
    [StringLength(20)]
    [DisplayName("Código Supervisor")]
    public string CodigoSupervisor { get; set; } = null!;

    [DisplayName("Permiso Borrar Líneas")]
    public bool RcBorrarLineas { get; set; }

    [DisplayName("Permiso Anular Documentos")]
    public bool PermiteAnularDocumentos { get; set; }

    /// <summary>
    /// Null is kept separate from false and is not defaulted here.
    /// </summary>
    [DisplayName("Solo Acceso Local")]
    public bool? SoloAccesoLocal { get; set; }

    /// <summary>
    /// Branch code of at most 3 characters.
    /// </summary>
    [StringLength(3)]
    [DisplayName("Sucursal")]
    public string IdSucursal { get; set; } = null!;

    /// <summary>
    /// Terminal code of at most 5 characters.
    /// </summary>
    [StringLength(5)]
    [DisplayName("Terminal")]
    public string IdTerminal { get; set; } = null!;

    [DisplayName("Permiso Consignaciones")]
    public bool? Consignaciones { get; set; }

    /// <summary>
    /// Backing field that starts as true.
    /// </summary>
    private bool _productos = true;
    /// <summary>
    /// A null from the setter becomes true, so the getter never returns null and a missing value in
    /// the payload grants this permission.
    /// </summary>
    [DisplayName("Permiso Productos")]
    public bool? Productos { get => _productos; set => _productos = value ?? true; }

    [DisplayName("Permiso Informes")]
    public bool? Informes { get; set; }

    [DisplayName("Bloquear en Cada Pedido Local")]
    public bool? BloquearEnCadaPedidoLocal { get; set; }

    [DisplayName("Permiso Proveedores")]
    public bool? Proveedores { get; set; }

    [DisplayName("Permiso Clientes")]
    public bool? Clientes { get; set; }

    [DisplayName("Permiso Proformas")]
    public bool? Proformas { get; set; }

    [DisplayName("Permiso Pedidos")]
    public bool? Pedidos { get; set; }

    [DisplayName("Permiso Lista Pedidos Locales")]
    public bool? ListaPedidosLocales { get; set; }

    [DisplayName("Permiso Ingresar Pedidos Locales")]
    public bool? IngresarPedidosLocales { get; set; }

    [DisplayName("Permiso Facturar Pedidos Locales")]
    public bool? FacturarPedidosLocales { get; set; }

    [DisplayName("Permiso Eliminar Pedidos Locales")]
    public bool? EliminarPedidosLocales { get; set; }

    /// <summary>
    /// Kept nullable like the other optional permissions, so null, true and false can all arrive
    /// from the payload.
    /// </summary>
    [DisplayName("Permiso Opciones JALVOFEN")]
    public bool? OpcionesJalvofen { get; set; }

    [DisplayName("Permiso Editar Productos")]
    public bool? ProductosEditar { get; set; }

    [DisplayName("Permiso Lista Facturas")]
    public bool? ListaFacturas { get; set; }

    [DisplayName("Permiso Lista Cierre Caja")]
    public bool? ListaCierreCaja { get; set; }

    [DisplayName("Bloqueo Cierre Caja")]
    public bool? BloqueoCierreCaja { get; set; }

    [DisplayName("Permiso Pedidos Temporales")]
    public bool? PedidosTemporales { get; set; }

    [DisplayName("Permiso Borrar Pedidos")]
    public bool? PedidosBorrar { get; set; }

    [DisplayName("Permiso Dashboard")]
    public bool? Dashboard { get; set; }

    [DisplayName("Permiso Editar Factura Compra")]
    public bool? EditaFacturaCompra { get; set; }

    [DisplayName("Permiso Editar Clientes")]
    public bool? ClientesEditar { get; set; }

    [DisplayName("Permiso Usuarios")]
    public bool? Usuarios { get; set; }

    [DisplayName("Permiso Sucursales")]
    public bool? Sucursales { get; set; }

    [DisplayName("Permiso Eliminar Proformas")]
    public bool? EliminaProformas { get; set; }

    [DisplayName("Bloquear en Cada Factura")]
    public bool? BloquearEnCadaFactura { get; set; }

    [DisplayName("Permiso Aplicar Toma Física")]
    public bool? AplicaTomaFisica { get; set; }

    /// <summary>
    /// Non-nullable, so it defaults to false when absent.
    /// </summary>
    [DisplayName("Permiso Editar Precio Venta")]
    public bool PermiteEditarPrecioVenta { get; set; }

    [DisplayName("Permiso Gastos sin Factura")]
    public bool? GastosNoFacturados { get; set; }

    [DisplayName("Permiso Reportes Financieros")]
    public bool? ReportesFinancieros { get; set; }

    [DisplayName("Permiso Editar Existencias")]
    public bool? PermiteEditarExistencias { get; set; }

    [DisplayName("Permiso Devoluciones Proveedores")]
    public bool? DevolucionProveedores { get; set; }

    [DisplayName("Permiso Clonar Documentos")]
    public bool? PermiteClonarDocumentos { get; set; }

    [DisplayName("Vinculación de Productos")]
    public bool? VinculacionProductos { get; set; }

    [DisplayName("Requiere Supervisor para Abrir Cajón")]
    public bool? RequiereSupervisorAbrirCajon { get; set; }

    [DisplayName("Requiere Supervisor para Editar Precio")]
    public bool? RequiereSupervisorEditarPrecio { get; set; }

    // Propiedades de navegación
    public virtual UsuarioDTO? Usuario { get; set; } = null!;

    public virtual TerminalDTO? Terminal { get; set; } = null!;

    /// <summary>
    /// Display values filled alongside the access record, not edited through it.
    /// </summary>
    public string NombreContribuyente { get; set; } = null!;

    public string CedulaContribuyente { get; set; } = null!;

    public string NombreSucursal { get; set; } = null!;

    public string NombreTerminal { get; set; } = null!;

    /// <summary>
    /// Declared non-nullable but set with null!, so it stays null until assigned.
    /// </summary>
    public virtual SucursalDTO Sucursal { get; set; } = null!;

}
