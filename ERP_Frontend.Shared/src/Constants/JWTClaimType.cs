namespace ERP_Frontend.Shared.Constants;

/// <summary>
/// Claim type keys shared by the token issuer and the front end. A value here must match the claim
/// name written into the token exactly, or the lookup finds nothing.
/// </summary>
public static class JWTClaimType
{
    public const string IdUsuario = "IdUsuario";
    public const string IdContribuyente = "IdContribuyente";
    public const string NombreContribuyente = "NombreContribuyente";
    public const string CedulaUsuario = "CedulaUsuario";
    public const string Email = "Email";
    public const string NombreUsuario = "NombreUsuario";
    public const string IdSucursal = "IdSucursal";
    public const string IdTerminal = "IdTerminal";
    public const string Supervisor = "Supervisor";
    public const string MaxDescuento = "MaxDescuento";
    public const string Inventario = "Inventario";
    public const string CuentasPorCobrar = "CuentasPorCobrar";
    public const string CuentasPorPagar = "CuentasPorPagar";
    public const string Facturar = "Facturar";
    public const string Devolucion = "Devolucion";
    public const string Cierre = "Cierre";
    public const string CedulaContribuyente = "CedulaContribuyente";
    public const string RegimenSimplificado = "RegimenSimplificado";
    public const string RcBorrarLineas = "RcBorrarLineas";
    public const string FechaPago = "FechaPago";
    public const string IsAdministrador = "IsAdministrador";
    public const string Suscripciones = "Suscripciones";
    public const string IdTipoDocumentoPredeterminado = "IdTipoDocumentoPredeterminado";
    public const string TiqueteCSS = "TiqueteCSS";
    public const string DocumentoUnico = "DocumentoUnico";
    public const string PermiteEditarPrecios = "PermiteEditarPrecios";
    public const string ClienteCreditoCondicionV = "ClienteCreditoCondicionV";
    public const string PermiteAnularDocumentos = "PermiteAnularDocumentos";
    public const string SeleccionaSiEsElectronico = "SeleccionaSiEsElectronico";
    public const string SoloAccesoLocal = "SoloAccesoLocal";
    public const string UsaProcesosJalvofen = "UsaProcesosJalvofen";
    public const string HabilitaPedidos = "HabilitaPedidos";
    public const string InfoDeSucursalEnTiquetes = "InfoDeSucursalEnTiquetes";
    public const string IsEmpleado = "IsEmpleado";
    public const string SepararPorSucursal = "SepararPorSucursal";
    /// <summary>
    /// From here on the claim names are short codes rather than the constant's name. Changing one
    /// breaks tokens issued with the old code.
    /// </summary>
    public const string Consignaciones = "Consig";
    public const string Productos = "Prod";
    public const string IngresoPorCajas = "IpC";
    public const string Informes = "In";
    public const string BloquearEnCadaPedidoLocal = "BEPL";
    public const string BloquearEnCadaFactura = "BEF";
    public const string Proveedores = "Prov";
    public const string Clientes = "Cli";
    public const string ListaCierreCaja = "LCC";
    public const string Proformas = "Prof";
    public const string Pedidos = "Ped";
    public const string ListaPedidosLocales = "LPedL";
    public const string IngresarPedidosLocales = "IPedL";
    public const string FacturarPedidosLocales = "FPL";
    public const string EliminarPedidosLocales = "EPL";
    public const string OpcionesJALVOFEN = "OJalvofen";
    public const string ProductosEditar = "ProdE";
    public const string ReceptorOtrosValores = "ROV";
    public const string BloqueoCierreCaja = "BCC";
    public const string HabilitaDescuentos = "HD";
    public const string HabilitaConsignaciones = "HC";
    public const string ListaFacturas = "LF";
    public const string HabilitaPedidosTemporales = "HPT";
    public const string PedidosTemporales = "PT";
    public const string HabilitaOrigenDocumento = "HOD";
    public const string PermitePedidosBorrar = "PB";
    public const string Dashboard = "Db";
    public const string EditaFacturaCompra = "EFC";
    public const string ClientesEditar = "CliE";
    public const string Usuarios = "U";
    public const string Sucursales = "S";
    public const string EliminaProformas = "EP";
    public const string AplicaTomaFisica = "ATF";
    public const string PermiteEditarPrecioVentaUsuario = "PEPV";
    public const string GastosNoFacturados = "GNF";
    public const string IsServicioLocal = "ISL";
    public const string IdServicio = "IdSrv";
    public const string ReportesFinancieros = "RF";
    public const string PermiteEditarExistencias = "PEE";
    public const string DevolucionProveedores = "DP";
    public const string PermiteClonarDocumentos = "PCD";
    public const string HabilitaVinculacionProductos = "HVP";
    public const string VinculacionProductos = "VP";
    public const string RequiereSupervisorAbrirCajon = "RSAC";
    public const string RequiereSupervisorEditarPrecio = "RSEP";
    /// <summary>
    /// Each member name repeats one of the short code values above. Adding a short code means
    /// adding it here too, spelled identically.
    /// </summary>
    enum shortClaims
    {
        Consig,
        Prod,
        IpC,
        In,
        BEPL,
        BEF,
        Prov,
        Cli,
        Prof,
        Ped,
        LPedL,
        IPedL,
        FPL,
        EPL,
        OJalvofen,
        ProdE,
        ROV,
        HC,
        LF,
        BCC,
        HD,
        HPT,
        PT,
        HOD,
        PB,
        Db,
        EFC,
        CliE,
        U,
        S,
        LCC,
        EP,
        ATF,
        PEPV,
        GNF,
        ISL,
        IdSrv,
        RF,
        PEE,
        DP,
        PCD,
        HVP,
        VP,
        RSAC,
        RSEP
    }
}
