using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

public class ProductoDTO
{
    /// <summary>
    /// The collections start empty, so callers can add items without null checks.
    /// </summary>
    public ProductoDTO()
    {
        Descuentos = new HashSet<DescuentoDTO>();
        ProductoImpuestos = new HashSet<ProductoImpuestoDTO>();
        ProductoPrecios = new HashSet<ProductoPrecioDTO>();
    }

    [Key]
    public long IdProducto { get; set; }

    [DisplayName("Código")]
    public string? Codigo { get; set; }

    /// <summary>
    /// IdTipoCodigoProducto defaults to "04" on new products and cannot be empty.
    /// </summary>
    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    [DisplayName("Tipo de Código")]
    public string IdTipoCodigoProducto { get; set; } = "04";

    [DisplayName("Unidad de Medida Comercial")]
    [MaxLength(20, ErrorMessage = "Unidad de medida debe tener menos de 20 letras.")]
    public string? UnidadMedidaComercial { get; set; }

    [DisplayName("Precio Unitario")]
    public decimal PrecioUnitario { get; set; }

    [DisplayName("Descuento")]
    public decimal Descuento { get; set; }

    [DisplayName("Es Exento")]
    public bool EsExento { get; set; }

    [DisplayName("Eliminado")]
    public bool Eliminado { get; set; }

    [DisplayName("Fecha de Registro")]
    public DateTime FechaRegistro { get; set; }

    [DisplayName("Fecha de Modificación")]
    public DateTime FechaModifica { get; set; }

    /// <summary>
    /// UnidadMedida defaults to "Unid"; UsaKilos depends on this value.
    /// </summary>
    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    [DisplayName("Unidad de Medida")]
    public string UnidadMedida { get; set; } = "Unid";

    [DisplayName("Tipo de Producto")]
    public int IdTipoProducto { get; set; }

    /// <summary>
    /// CodigoCabys, Detalle, IdTipoImpuesto and IdTarifaImpuesto are required and start as null!,
    /// so a new instance fails validation until they are filled.
    /// </summary>
    [DisplayName("Código CABYS")]
    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    public string CodigoCabys { get; set; } = null!;

    [MaxLength(200, ErrorMessage = "El detalle debe tener menos de 200 letras.")]
    [DisplayName("Descripción")]
    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    public string Detalle { get; set; } = null!;

    [MaxLength(20, ErrorMessage = "Código Barras debe tener menos de 20 letras.")]
    [DisplayName("Código de Barras")]
    public string? CodigoBarras { get; set; }

    [MaxLength(20, ErrorMessage = "Código Caja debe tener menos de 20 letras.")]
    [DisplayName("Código de Caja")]
    public string? CodigoCaja { get; set; }

    [MaxLength(20, ErrorMessage = "Código Empaque debe tener menos de 20 letras.")]
    [DisplayName("Código de Empaque")]
    public string? CodigoEmpaque { get; set; }

    [DisplayName("Activo")]
    public bool? Activo { get; set; } = true;

    [DisplayName("Stock Mínimo")]
    public decimal? StockMinimo { get; set; }

    [DisplayName("Es Paquete/Surtido")]
    public bool? EsPaquete { get; set; }

    [DisplayName("Stock Máximo")]
    public decimal? StockMaximo { get; set; }

    /// <summary>
    /// UnidadesCaja must lie between 0 and 999999999999; {1} and {2} in the message are replaced
    /// with those bounds.
    /// </summary>
    [Range(0, 999999999999.0, ErrorMessage = " El valor debe ser mayor a {1} y menor a {2}")]
    [DisplayName("Unidades por Caja")]
    public decimal? UnidadesCaja { get; set; }

    [DisplayName("Existencia")]
    public decimal? Existencia { get; set; }

    [DisplayName("Última Compra")]
    public DateTime? UltimaCompra { get; set; }

    [DisplayName("Última Venta")]
    public DateTime? UltimaVenta { get; set; }

    [DisplayName("Precio Sugerido")]
    public decimal? PrecioSugerido { get; set; }

    [DisplayName("Precio de Lista")]
    public decimal? PrecioLista { get; set; }

    [DisplayName("Costo Real")]
    public decimal? CostoReal { get; set; }

    [DisplayName("Departamento")]
    public int? IdDepartamento { get; set; }

    [DisplayName("Línea")]
    public int? IdLinea { get; set; }

    [DisplayName("Localización")]
    public int? IdLocalizacion { get; set; }

    [DisplayName("Proveedor")]
    public int? IdProveedor { get; set; }

    [DisplayName("Sucursal")]
    public string? IdSucursal { get; set; }

    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    [DisplayName("Tipo de Impuesto")]
    public string IdTipoImpuesto { get; set; } = null!;

    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    [DisplayName("Tarifa de Impuesto")]
    public string IdTarifaImpuesto { get; set; } = null!;

    [DisplayName("Precio con Impuestos")]
    public decimal? PrecioConImpuestos { get; set; }

    /// <summary>
    /// IdMoneda defaults to "CRC" and is required even though the type is nullable.
    /// </summary>
    [DisplayName("Moneda")]
    [Required(AllowEmptyStrings = false, ErrorMessage = "Campo requerido")]
    public string? IdMoneda { get; set; } = "CRC";

    /// <summary>
    /// The constructor assigns HashSets, which replace the null! initialisers here.
    /// </summary>
    public virtual ICollection<ProductoImpuestoDTO> ProductoImpuestos { get; set; } = null!;

    public virtual ICollection<ProductoPrecioDTO> ProductoPrecios { get; set; } = null!;

    public virtual ICollection<DescuentoDTO> Descuentos { get; set; } = null!;

    [DisplayName("Código JALVOFEN")]
    [MaxLength(14, ErrorMessage = "Código Jalvofen debe tener menos de 14 letras.")]
    public string? CodigoJalvofen { get; set; }

    [DisplayName("Código Proveedor")]
    [MaxLength(30, ErrorMessage = "Código Proveedor debe tener menos de 30 letras.")]
    public string? CodigoProveedor { get; set; }

    /// <summary>
    /// These codes are capped at two or three characters.
    /// </summary>
    [DisplayName("Tipo de Transacción")]
    [StringLength(2)]
    public string? IdTipoTransaccion { get; set; }

    [DisplayName("Número de Vino/Serie")]
    [StringLength(300)]
    public string? NumeroVinoSerie { get; set; }

    [DisplayName("Detalle de Surtidos")]
    public string? DetalleSurtidos { get; set; }

    /// <summary>
    /// Column maps the property to a name that differs in capitalisation.
    /// </summary>
    [Column("IdTipoIVACobradoFabrica")]
    [DisplayName("Tipo de IVA Cobrado en Fábrica")]
    [StringLength(2)]
    public string? IdTipoIvacobradoFabrica { get; set; }

    [DisplayName("Forma Farmacéutica")]
    [StringLength(3)]
    public string? FormaFarmaceutica { get; set; }

    [DisplayName("Registro de Medicamento")]
    [StringLength(100)]
    public string? RegistroMedicamento { get; set; }

    //Para mostrar la descripcion del departamento
    public string? NombreDepartamento { get; set; }
    //Para mostrar la descripcion del proveedor
    public string? NombreProveedor { get; set; }
    //Para mostrar la descripcion de la linea
    public string? NombreLinea { get; set; }
    //Nombre de usuario que modifico el producto
    public string? NombreUsuarioModifica { get; set; }

    /// <summary>
    /// TarifaActualizada is nullable, so an unknown state stays distinct from false.
    /// </summary>
    public bool? TarifaActualizada { get; set; }

    [DisplayName("Permite Existencia Negativa")]
    public bool PermiteExistenciaNegativa { get; set; } = false;

    // Colecciones
    public virtual ICollection<ProductoLineaPaqueteDTO> ProductoLineaPaquete { get; set; }
        = new List<ProductoLineaPaqueteDTO>();

    /// <summary>
    /// The bundle lines and presentations start as empty lists, not null.
    /// </summary>
    public virtual ICollection<ProductoPresentacionDTO> ProductoPresentaciones { get; set; }
        = new List<ProductoPresentacionDTO>();

    /// <summary>
    /// Prepara el producto para ser clonado (reset de campos que no se copian)
    /// </summary>
    public void PrepareClone()
    {
        // Reset IDs
        IdProducto = 0;

        // Clear relational lists (they will be rebuilt with new IDs)
        Descuentos = new List<DescuentoDTO>();

        // Reset product impuestos
        ProductoImpuestos.ToList().ForEach(x => x.IdProducto = 0);

        // Reset product precios
        ProductoPrecios.ToList().ForEach(x =>
        {
            // Zeroing the product id and price id makes each price save as a new row for the
            // clone.
            x.IdProducto = 0;
            x.IdPrecio = 0;
        });

        // A clone starts with zero stock and no stock limits.
        Existencia = 0;
        StockMaximo = null;
        StockMinimo = null;
        UnidadesCaja = null;
        // Clones allow negative stock even though new products default to false.
        PermiteExistenciaNegativa = true;
        // Force user to enter unique identifiers
        CodigoBarras = string.Empty;
        CodigoJalvofen = string.Empty;
        Codigo = string.Empty;
    }
    /// <summary>
    /// The comparison ignores case, so both "KG" and "kg" count as kilograms; null or empty gives
    /// false.
    /// </summary>
    public bool UsaKilos => !string.IsNullOrEmpty(UnidadMedida) && UnidadMedida.ToLower() == "kg";
}
