using System;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Pomelo.EntityFrameworkCore.MySql.Storage.Internal;

#nullable disable

namespace ERP_Service.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20260426133532_AddRequiereSupervisorEditarPrecio")]
    partial class AddRequiereSupervisorEditarPrecio
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.16")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            MySqlModelBuilderExtensions.AutoIncrementColumns(modelBuilder);

            modelBuilder.Entity("ERP_Service.Model.ActividadEconomica", b =>
                {
                    b.Property<string>("IdActividadEconomica")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(6)");

                    b.Property<string>("Descripcion")
                        .HasMaxLength(2100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2100)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.HasKey("IdActividadEconomica");

                    b.ToTable("ActividadEconomica");
                });

            modelBuilder.Entity("ERP_Service.Model.ConfiguracionServicio", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<bool?>("AutoDetectarPuertoBalanza")
                        .HasColumnType("tinyint(1)");

                    b.Property<int?>("BaudRateBalanza")
                        .HasColumnType("int");

                    b.Property<string>("CodigoAcceso")
                        .IsRequired()
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("NombreImpresora")
                        .HasColumnType("longtext");

                    b.Property<string>("PuertoCOM")
                        .HasMaxLength(10)
                        .HasColumnType("varchar(10)");

                    b.Property<int?>("TipoImpresion")
                        .HasColumnType("int");

                    b.Property<string>("UrlservicioPedidos")
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.Property<bool?>("UsaImpresoraLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ConfiguracionServicio");
                });

            modelBuilder.Entity("ERP_Service.Model.Contribuyente", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("Barrio")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<int>("Canton")
                        .HasColumnType("int");

                    b.Property<string>("CodigoPais")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("CorreoCobro")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("CorreoElectronico")
                        .IsRequired()
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<int>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<int?>("FaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Fax_CodigoPais");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Fax_NumTelefono");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaPago")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("HaciendaContrasena")
                        .IsRequired()
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnType("varchar(150)")
                        .HasColumnName("Hacienda_Contrasena");

                    b.Property<string>("HaciendaUsuario")
                        .IsRequired()
                        .HasMaxLength(150)
                        .IsUnicode(false)
                        .HasColumnType("varchar(150)")
                        .HasColumnName("Hacienda_Usuario");

                    b.Property<string>("IdentificacionNumero")
                        .IsRequired()
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)");

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)");

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)");

                    b.Property<int>("Provincia")
                        .HasColumnType("int");

                    b.Property<int?>("TelCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.HasKey("IdContribuyente");

                    b.ToTable("Contribuyente");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdActividadEconomica")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<bool>("ActividadPrincipal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.HasKey("IdContribuyente", "IdActividadEconomica");

                    b.ToTable("ContribuyenteActividadEconomica");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteCreditoCondicionV")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoDistribuidorJalvofen")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<string>("CodigoPaisJalvofen")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("ConsecutivoProductos")
                        .HasColumnType("int");

                    b.Property<int?>("ConsecutivoRegimenSimplificado")
                        .HasColumnType("int");

                    b.Property<string>("CorreoReportes1")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CorreoReportes2")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("CorreoReportes3")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<bool?>("DocumentoUnico")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteAceptados")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteCompras")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteEmitidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviarReporteVentas")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("HabilitaConsignaciones")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaDescuentos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaOrigenDocumento")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaPedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaPedidosTemporales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaVinculacionProductos")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("IdTipoDocumentoPredeterminado")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<bool?>("IngresoPorCajas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("InvActualizaPrecioVenta")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("Inv_ActualizaPrecioVenta");

                    b.Property<short?>("InvTipoActualizacion")
                        .HasColumnType("smallint")
                        .HasColumnName("Inv_TipoActualizacion");

                    b.Property<bool?>("PermiteEditarPrecios")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PublicidadContenido")
                        .HasMaxLength(8000)
                        .IsUnicode(false)
                        .HasColumnType("varchar(8000)");

                    b.Property<bool>("PublicidadEnCorreos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ReceptorOtrosValores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("RegimenSimplificado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SeleccionaSiEsElectronico")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SepararPorSucursal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Suscripciones")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(10, 2)");

                    b.Property<string>("TiqueteCss")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)")
                        .HasColumnName("TiqueteCSS");

                    b.Property<bool?>("UsaPrecioListaEnInclusion")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaProcesosJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdContribuyente");

                    b.ToTable("ContribuyenteAdministracion");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool>("Administrador")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoAccesoRapido")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.HasKey("IdContribuyente", "IdUsuario");

                    b.HasIndex("IdUsuario");

                    b.ToTable("ContribuyenteUsuario");
                });

            modelBuilder.Entity("ERP_Service.Model.Descuento", b =>
                {
                    b.Property<long>("IdDescuento")
                        .HasColumnType("bigint");

                    b.Property<bool?>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateOnly?>("FechaFin")
                        .HasColumnType("date");

                    b.Property<DateOnly>("FechaInicio")
                        .HasColumnType("date");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdDepartamento")
                        .HasColumnType("int");

                    b.Property<int?>("IdLinea")
                        .HasColumnType("int");

                    b.Property<string>("IdOrigenDescuento")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(2)");

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoDescuento")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(2)");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuarioModifica")
                        .HasColumnType("int");

                    b.Property<string>("Naturaleza")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<decimal>("PorcentajeDescuento")
                        .HasColumnType("decimal(5, 2)");

                    b.HasKey("IdDescuento");

                    b.ToTable("Descuentos");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .HasColumnType("bigint");

                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<decimal?>("CantidadPresentaciones")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("CodigoProducto")
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("DetalleFacturaCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaDescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FormaFarmaceutica")
                        .HasMaxLength(3)
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoIvacobradoFabrica")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("IdTipoIVACobradoFabrica");

                    b.Property<string>("IdTipoTransaccion")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal?>("ImpuestoAsumidoEmisorFabrica")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("ImpuestoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("MontoDescuento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NumeroVinoSerie")
                        .HasMaxLength(300)
                        .HasColumnType("varchar(300)")
                        .HasColumnName("NumeroVINoSerie");

                    b.Property<string>("PartidaArancelaria")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("RegistroMedicamento")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)")
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesPorPresentacion")
                        .HasColumnType("decimal(16, 3)");

                    b.HasKey("IdFacturaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    b.Property<long>("IdFacturaProformaOffline")
                        .HasColumnType("bigint");

                    b.Property<short>("NumeroLinea")
                        .HasColumnType("smallint");

                    b.Property<decimal?>("BaseImponible")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("Cajas")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<decimal?>("CantidadPresentaciones")
                        .HasColumnType("decimal(16, 3)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("DescuentoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Detalle")
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("DetalleCodigoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<int?>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("ImpuestoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<decimal?>("ImpuestoNeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("MontoTotalLinea")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("PartidaArancelaria")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("SubTotal")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)")
                        .UseCollation("utf8_general_ci");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesPorPresentacion")
                        .HasColumnType("decimal(16, 3)");

                    b.HasKey("IdFacturaProformaOffline", "NumeroLinea");

                    b.ToTable("DetalleFacturaProformaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Property<long>("IdFacturaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn<long>(b.Property<long>("IdFacturaOffline"));

                    b.Property<bool>("Cerrado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Clave")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoActividadReceptor")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<bool?>("ComprobanteElectronico")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("CondicionVentaOtros")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<byte?>("EBarrio")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Barrio");

                    b.Property<byte?>("ECanton")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Canton");

                    b.Property<int?>("ECodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("E_CodigoPais");

                    b.Property<string>("ECorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)")
                        .HasColumnName("E_CorreoElectronico");

                    b.Property<byte?>("EDistrito")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Distrito");

                    b.Property<int?>("EFaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("E_Fax_CodigoPais");

                    b.Property<int?>("EFaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("E_Fax_NumTelefono");

                    b.Property<string>("EIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_Identificacion_Numero");

                    b.Property<string>("EIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("E_Identificacion_Tipo");

                    b.Property<string>("ENombre")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("E_Nombre");

                    b.Property<string>("ENombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("E_NombreComercial");

                    b.Property<int?>("ENumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("E_NumTelefono");

                    b.Property<string>("EOtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)")
                        .HasColumnName("E_OtrasSenas");

                    b.Property<byte?>("EProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("E_Provincia");

                    b.Property<string>("ERegistroFiscal8707")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EmailRespuestaEnviado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    b.Property<byte>("Estado")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("FacturaOtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("FacturaReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<DateTime?>("FechaEmision")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("HaciendaEstado")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<long?>("IdFacturaOriginalParaAnular")
                        .HasColumnType("bigint");

                    b.Property<long?>("IdFacturaProforma")
                        .HasColumnType("bigint");

                    b.Property<string>("IdMedioPago")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("MedioPagoFacturaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("OtrasSenasExtranjero")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)");

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("PlazoCredito")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<byte?>("RBarrio")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Barrio");

                    b.Property<byte?>("RCanton")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Canton");

                    b.Property<int?>("RCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("R_CodigoPais");

                    b.Property<string>("RCorreoElectronico")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)")
                        .HasColumnName("R_CorreoElectronico");

                    b.Property<byte?>("RDistrito")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Distrito");

                    b.Property<int?>("RFaxCodigoPais")
                        .HasColumnType("int")
                        .HasColumnName("R_Fax_CodigoPais");

                    b.Property<int?>("RFaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("R_Fax_NumTelefono");

                    b.Property<string>("RIdentificacionExtranjero")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("R_IdentificacionExtranjero");

                    b.Property<string>("RIdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("R_Identificacion_Numero");

                    b.Property<string>("RIdentificacionTipo")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("R_Identificacion_Tipo");

                    b.Property<string>("RNombre")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("R_Nombre");

                    b.Property<string>("RNombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("R_NombreComercial");

                    b.Property<int?>("RNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("R_NumTelefono");

                    b.Property<string>("ROtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)")
                        .HasColumnName("R_OtrasSenas");

                    b.Property<byte?>("RProvincia")
                        .HasColumnType("tinyint unsigned")
                        .HasColumnName("R_Provincia");

                    b.Property<string>("RcodigoJalvofen")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("RCodigoJalvofen");

                    b.Property<string>("Sucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<bool>("Sustituido")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalComprobante")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalDescuentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalGravado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalImpuesto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalIvadevuelto")
                        .HasColumnType("decimal(18, 5)")
                        .HasColumnName("TotalIVADevuelto");

                    b.Property<decimal?>("TotalMercExonerada")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercNoSujeta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("UltimoError")
                        .HasMaxLength(10000)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10000)");

                    b.HasKey("IdFacturaOffline");

                    b.ToTable("FacturaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaProformaOffline", b =>
                {
                    b.Property<long>("IdFacturaProformaOffline")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn<long>(b.Property<long>("IdFacturaProformaOffline"));

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoActividadReceptor")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<bool>("ComprobanteElectronico")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<string>("CondicionVenta")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("CondicionVentaOtros")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("ERegistroFiscal8707")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)")
                        .HasColumnName("E_RegistroFiscal8707");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EnviadoAlAPI")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsAgropecuario")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsConsignacion")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsPedido")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaFacturada")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<long?>("IdFactura")
                        .HasColumnType("bigint");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<int?>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .HasColumnType("varchar(5)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("MedioPagoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("Moneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("NotaCxc")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("NumeroConsecutivo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("OtroTextoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("OtrosCargoJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<bool?>("PedidoAceptado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("PlazoCredito")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<byte?>("Rbarrio")
                        .HasColumnType("tinyint unsigned");

                    b.Property<byte?>("Rcanton")
                        .HasColumnType("tinyint unsigned");

                    b.Property<int?>("RcodigoPais")
                        .HasColumnType("int");

                    b.Property<string>("RcorreoElectronico")
                        .HasMaxLength(160)
                        .HasColumnType("varchar(160)");

                    b.Property<byte?>("Rdistrito")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("ReferenciaJSON")
                        .IsRequired()
                        .HasColumnType("longtext");

                    b.Property<string>("RidentificacionNumero")
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("RidentificacionTipo")
                        .HasColumnType("longtext");

                    b.Property<string>("Rnombre")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)")
                        .HasColumnName("RNombre");

                    b.Property<string>("RnombreComercial")
                        .HasMaxLength(80)
                        .HasColumnType("varchar(80)");

                    b.Property<int?>("RnumTelefono")
                        .HasColumnType("int");

                    b.Property<string>("RotrasSenas")
                        .HasMaxLength(250)
                        .HasColumnType("varchar(250)");

                    b.Property<byte?>("Rprovincia")
                        .HasColumnType("tinyint unsigned");

                    b.Property<string>("Sucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<decimal?>("TipoCambio")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<string>("TipoDocumentoTemporal")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("TotalComprobante")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalDescuentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExento")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalGravado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalImpuesto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalIvadevuelto")
                        .HasColumnType("decimal(18, 5)")
                        .HasColumnName("TotalIVADevuelto");

                    b.Property<decimal?>("TotalMercExonerada")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercNoSujeta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasExentas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalMercanciasGravadas")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalOtrosCargos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExentos")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServExonerado")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServGravados")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal?>("TotalServNoSujeto")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVenta")
                        .HasColumnType("decimal(18, 5)");

                    b.Property<decimal>("TotalVentaNeta")
                        .HasColumnType("decimal(18, 5)");

                    b.HasKey("IdFacturaProformaOffline");

                    b.ToTable("FacturaProformaOffline");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("Html")
                        .IsUnicode(false)
                        .HasColumnType("longtext");

                    b.Property<byte[]>("Logo")
                        .HasColumnType("longblob");

                    b.HasKey("IdContribuyente");

                    b.ToTable("FacturasFormato");
                });

            modelBuilder.Entity("ERP_Service.Model.FechaSincronizacion", b =>
                {
                    b.Property<int>("IdFechaSincronizacion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn<int>(b.Property<int>("IdFechaSincronizacion"));

                    b.Property<DateTime>("ActividadesEconomicas")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Clientes")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Contribuyentes")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Descuentos")
                        .HasColumnType("datetime(6)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<DateTime>("OrigenDocumentos")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("PresentacionesProducto")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Productos")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("TipoPrecios")
                        .HasColumnType("datetime(6)");

                    b.Property<DateTime>("Usuarios")
                        .HasColumnType("datetime(6)");

                    b.HasKey("IdFechaSincronizacion");

                    b.ToTable("FechaSincronizacion");
                });

            modelBuilder.Entity("ERP_Service.Model.OrigenDocumento", b =>
                {
                    b.Property<int>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("Nombre")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.HasKey("IdOrigenDocumento");

                    b.ToTable("OrigenDocumento");
                });

            modelBuilder.Entity("ERP_Service.Model.PresentacionProducto", b =>
                {
                    b.Property<int>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<string>("Descripcion")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.HasKey("IdPresentacion");

                    b.ToTable("PresentacionProducto");
                });

            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<bool?>("Activo")
                        .IsRequired()
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoBarras")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoCabys")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<string>("CodigoCaja")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoEmpaque")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CodigoJalvofen")
                        .HasMaxLength(14)
                        .IsUnicode(false)
                        .HasColumnType("varchar(14)");

                    b.Property<decimal?>("CostoReal")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Detalle")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("DetalleSurtidos")
                        .HasColumnType("longtext");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsExento")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EsPaquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("Existencia")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<DateTime>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("FormaFarmaceutica")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdDepartamento")
                        .HasColumnType("int");

                    b.Property<int?>("IdLinea")
                        .HasColumnType("int");

                    b.Property<int?>("IdLocalizacion")
                        .HasColumnType("int");

                    b.Property<string>("IdMoneda")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<int?>("IdProveedor")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTipoCodigoProducto")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("IdTipoIvacobradoFabrica")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)")
                        .HasColumnName("IdTipoIVACobradoFabrica");

                    b.Property<int>("IdTipoProducto")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoTransaccion")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("NumeroVinoSerie")
                        .HasMaxLength(300)
                        .IsUnicode(false)
                        .HasColumnType("varchar(300)")
                        .HasColumnName("NumeroVINoSerie");

                    b.Property<bool?>("PermiteExistenciaNegativa")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("PrecioLista")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal?>("PrecioSugerido")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal>("PrecioUnitario")
                        .HasColumnType("decimal(16, 4)");

                    b.Property<string>("RegistroMedicamento")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<decimal?>("StockMaximo")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<decimal?>("StockMinimo")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<DateTime?>("UltimaCompra")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("UltimaVenta")
                        .HasColumnType("datetime");

                    b.Property<string>("UnidadMedida")
                        .IsRequired()
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<string>("UnidadMedidaComercial")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<decimal?>("UnidadesCaja")
                        .HasColumnType("decimal(18, 2)");

                    b.HasKey("IdProducto");

                    b.ToTable("Producto");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    b.Property<long>("IdProductoEquivalencias")
                        .HasColumnType("bigint");

                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("Detalle")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<long?>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<long?>("IdProductoEquivalente")
                        .HasColumnType("bigint");

                    b.HasKey("IdProductoEquivalencias");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoEquivalencia");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTipoImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("FactorIva")
                        .HasColumnType("decimal(5, 4)")
                        .HasColumnName("FactorIVA");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("Monto")
                        .HasColumnType("decimal(16, 4)");

                    b.HasKey("IdProducto", "IdTipoImpuesto");

                    b.ToTable("ProductoImpuesto");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoLineaPaquete", b =>
                {
                    b.Property<int>("IdProductoLineaPaquete")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn<int>(b.Property<int>("IdProductoLineaPaquete"));

                    b.Property<decimal>("Cantidad")
                        .HasColumnType("decimal(18, 3)");

                    b.Property<string>("CodigoCabys")
                        .HasMaxLength(13)
                        .IsUnicode(false)
                        .HasColumnType("varchar(13)");

                    b.Property<decimal?>("FactorIva")
                        .HasColumnType("decimal(5, 4)");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<long>("IdProductoLinea")
                        .HasColumnType("bigint");

                    b.Property<string>("IdTarifaImpuesto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<decimal>("PrecioUnitarioConImpuestos")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<string>("UnidadMedida")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.HasKey("IdProductoLineaPaquete");

                    b.HasIndex("IdProducto");

                    b.HasIndex("IdProductoLinea");

                    b.ToTable("ProductoLineaPaquete");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.Property<int>("IdPrecio")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<decimal>("MargenPorcentaje")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<decimal>("Precio")
                        .HasColumnType("decimal(18, 4)");

                    b.Property<decimal>("PrecioConImpuesto")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<decimal>("UtilidadPorcentaje")
                        .HasColumnType("decimal(18, 4)");

                    b.HasKey("IdPrecio");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPrecio");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPresentacion", b =>
                {
                    b.Property<long>("IdProductoPresentacion")
                        .HasColumnType("bigint");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal>("CantidadUnidades")
                        .HasColumnType("decimal(16,3)");

                    b.Property<DateTime>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdPresentacion")
                        .HasColumnType("int");

                    b.Property<long>("IdProducto")
                        .HasColumnType("bigint");

                    b.Property<decimal?>("PrecioOverride")
                        .HasColumnType("decimal(18,5)");

                    b.HasKey("IdProductoPresentacion");

                    b.HasIndex("IdPresentacion");

                    b.HasIndex("IdProducto");

                    b.ToTable("ProductoPresentacion");
                });

            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<bool?>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Barrio")
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<int?>("Canton")
                        .HasColumnType("int");

                    b.Property<bool?>("ClienteJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoActividad")
                        .HasMaxLength(6)
                        .IsUnicode(false)
                        .HasColumnType("varchar(6)");

                    b.Property<string>("CodigoJalvofen")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("CorreoElectronico")
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<int?>("Distrito")
                        .HasColumnType("int");

                    b.Property<bool?>("EsPatentado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EstadoPv")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("EstadoPV");

                    b.Property<string>("FaxCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)")
                        .HasColumnName("Fax_CodigoPais");

                    b.Property<int?>("FaxNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Fax_NumTelefono");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenRuta")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenVendedor")
                        .HasColumnType("int");

                    b.Property<int?>("IdJalvofenZonaVenta")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("IdTipoDocumento")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<int?>("IdTipoPuntoVenta")
                        .HasColumnType("int");

                    b.Property<string>("IdentificacionExtranjero")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("IdentificacionNumero")
                        .HasMaxLength(12)
                        .IsUnicode(false)
                        .HasColumnType("varchar(12)");

                    b.Property<string>("IdentificacionTipo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("Latitud")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<decimal>("LimiteCredito")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("Longitud")
                        .HasMaxLength(15)
                        .IsUnicode(false)
                        .HasColumnType("varchar(15)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreComercial")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("NombreRuta")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("Observaciones")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(160)
                        .IsUnicode(false)
                        .HasColumnType("varchar(160)");

                    b.Property<short?>("PlazoCredito")
                        .HasColumnType("smallint");

                    b.Property<int?>("Provincia")
                        .HasColumnType("int");

                    b.Property<decimal>("SaldoActual")
                        .HasColumnType("decimal(18, 2)");

                    b.Property<string>("TelCodigoPais")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)")
                        .HasColumnName("Tel_CodigoPais");

                    b.Property<int?>("TelNumTelefono")
                        .HasColumnType("int")
                        .HasColumnName("Tel_NumTelefono");

                    b.Property<bool?>("TiqueteSimplificado")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdReceptor");

                    b.ToTable("Receptor");
                });

            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    b.Property<int>("IdReceptorOtrosValores")
                        .HasColumnType("int");

                    b.Property<int>("IdReceptor")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoCampo")
                        .IsRequired()
                        .HasMaxLength(2)
                        .HasColumnType("varchar(2)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<string>("NombreXml")
                        .IsRequired()
                        .HasMaxLength(500)
                        .IsUnicode(false)
                        .HasColumnType("varchar(500)")
                        .HasColumnName("NombreXML");

                    b.Property<bool>("Requerido")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("ValorPredeterminado")
                        .HasMaxLength(500)
                        .IsUnicode(false)
                        .HasColumnType("varchar(500)");

                    b.HasKey("IdReceptorOtrosValores");

                    b.HasIndex("IdReceptor");

                    b.ToTable("ReceptorOtrosValores");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(3)");

                    b.Property<short?>("CopiasFactura")
                        .HasColumnType("smallint");

                    b.Property<short?>("CopiasRecibos")
                        .HasColumnType("smallint");

                    b.Property<string>("CorreoElectronico")
                        .HasMaxLength(60)
                        .IsUnicode(false)
                        .HasColumnType("varchar(60)");

                    b.Property<bool?>("DesactivaCuentasPorCobrar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("DescuentoEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("FacturacionHorizontal")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("HabilitaBloqueoPantalla")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaColumnaDescuento")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("HabilitaColumnaSubtotal")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<int?>("IdBarcodeSettings")
                        .HasColumnType("int");

                    b.Property<int?>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool?>("IncluyeTotalDolaresTiquete")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("InfoDeSucursalEnTiquetes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("LecturaCodigoBalanza")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("NaturalezaDescuento")
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<string>("NombreClientePedidosL")
                        .HasMaxLength(60)
                        .HasColumnType("varchar(60)");

                    b.Property<string>("OtrasSenas")
                        .HasMaxLength(250)
                        .IsUnicode(false)
                        .HasColumnType("varchar(250)");

                    b.Property<decimal?>("TasaInteres")
                        .HasColumnType("decimal(65,30)");

                    b.Property<string>("Telefono")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("TextoProformas")
                        .HasMaxLength(500)
                        .HasColumnType("varchar(500)");

                    b.Property<short?>("TipoBusquedaProductos")
                        .HasColumnType("smallint");

                    b.HasKey("IdContribuyente", "IdSucursal");

                    b.ToTable("Sucursal");
                });

            modelBuilder.Entity("ERP_Service.Model.Terminal", b =>
                {
                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(3)");

                    b.Property<string>("IdTerminal")
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(5)");

                    b.Property<bool?>("BloqueaSelectorTipoPrecio")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("BndatafonoId")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)")
                        .HasColumnName("BNDatafonoId");

                    b.Property<bool?>("BuscaClientTiempoReal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BuscaProdTiempoReal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("EsTactil")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("FormatoImpresion")
                        .HasMaxLength(10)
                        .IsUnicode(false)
                        .HasColumnType("varchar(10)");

                    b.Property<int?>("IdOrigenDocumento")
                        .HasColumnType("int");

                    b.Property<string>("IdTipoDocumentoDefecto")
                        .HasMaxLength(2)
                        .IsUnicode(false)
                        .HasColumnType("varchar(2)");

                    b.Property<short?>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<int?>("MaxDocumentosEnCurso")
                        .HasColumnType("int");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<bool?>("SustituyeTabPorEnter")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("UsaDatafonoBn")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("UsaDatafonoBN");

                    b.HasKey("IdContribuyente", "IdSucursal", "IdTerminal");

                    b.ToTable("Terminal");
                });

            modelBuilder.Entity("ERP_Service.Model.TipoPrecio", b =>
                {
                    b.Property<short>("IdTipoPrecio")
                        .HasColumnType("smallint");

                    b.Property<bool>("Activo")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .HasColumnType("varchar(3)");

                    b.Property<string>("Nombre")
                        .HasMaxLength(30)
                        .IsUnicode(false)
                        .HasColumnType("varchar(30)");

                    b.Property<short?>("Prioridad")
                        .HasColumnType("smallint");

                    b.HasKey("IdTipoPrecio");

                    b.ToTable("TipoPrecio");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<string>("Cedula")
                        .IsRequired()
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<string>("Codigo")
                        .HasMaxLength(25)
                        .IsUnicode(false)
                        .HasColumnType("varchar(25)");

                    b.Property<string>("Contrasena")
                        .IsRequired()
                        .HasMaxLength(200)
                        .IsUnicode(false)
                        .HasColumnType("varchar(200)");

                    b.Property<string>("Correo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .IsUnicode(false)
                        .HasColumnType("varchar(50)");

                    b.Property<bool>("Estado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Fbclid")
                        .HasMaxLength(100)
                        .IsUnicode(false)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("fbclid");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<int?>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<int?>("IdReferido")
                        .HasColumnType("int");

                    b.Property<bool>("ImpresionTexto")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsAdministrador")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsContador")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsContribuyente")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("IsEmpleado")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("Nombre")
                        .IsRequired()
                        .HasMaxLength(80)
                        .IsUnicode(false)
                        .HasColumnType("varchar(80)");

                    b.Property<bool>("Terminos")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("TerminosFecha")
                        .HasColumnType("datetime");

                    b.Property<string>("TerminosIp")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("TerminosIP");

                    b.Property<DateTime?>("UltimoCambioContrasena")
                        .HasColumnType("datetime");

                    b.Property<DateTime?>("UltimoLogin")
                        .HasColumnType("datetime");

                    b.HasKey("IdUsuario");

                    b.HasIndex("IdContribuyente");

                    b.ToTable("Usuario");
                });

            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    b.Property<int>("IdAcceso")
                        .HasColumnType("int");

                    b.Property<bool>("Activo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("AplicaTomaFisica")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloquearEnCadaFactura")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloquearEnCadaPedidoLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("BloqueoCierreCaja")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("Caducidad")
                        .HasColumnType("datetime");

                    b.Property<bool>("Cierre")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Clientes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ClientesEditar")
                        .HasColumnType("tinyint(1)");

                    b.Property<string>("CodigoSupervisor")
                        .HasMaxLength(20)
                        .IsUnicode(false)
                        .HasColumnType("varchar(20)");

                    b.Property<bool?>("Consignaciones")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("CuentasPorCobrar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool>("CuentasPorPagar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("Dashboard")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Devolucion")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("DevolucionProveedores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EditaFacturaCompra")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EliminaProformas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Eliminado")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("EliminarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Facturar")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("FacturarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<DateTime?>("FechaModifica")
                        .HasColumnType("datetime");

                    b.Property<DateTime>("FechaRegistro")
                        .HasColumnType("datetime");

                    b.Property<bool?>("GastosNoFacturados")
                        .HasColumnType("tinyint(1)");

                    b.Property<int>("IdContribuyente")
                        .HasColumnType("int");

                    b.Property<string>("IdSucursal")
                        .IsRequired()
                        .HasMaxLength(3)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(3)");

                    b.Property<string>("IdTerminal")
                        .IsRequired()
                        .HasMaxLength(5)
                        .IsUnicode(false)
                        .IsFixedLength(true)
                        .HasColumnType("char(5)");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int");

                    b.Property<bool?>("Informes")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("IngresarPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Inventario")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("ListaCierreCaja")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ListaFacturas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ListaPedidosLocales")
                        .HasColumnType("tinyint(1)");

                    b.Property<decimal?>("MaxDescuento")
                        .HasColumnType("decimal(16, 2)");

                    b.Property<bool?>("OpcionesJalvofen")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Pedidos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PedidosBorrar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PedidosTemporales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("PermiteAnularDocumentos")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<bool?>("PermiteClonarDocumentos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("PermiteEditarExistencias")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("PermiteEditarPrecioVenta")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Productos")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("ProductosEditar")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Proformas")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Proveedores")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("RcBorrarLineas")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("RC_BorrarLineas");

                    b.Property<bool?>("ReportesFinancieros")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("RequiereSupervisorAbrirCajon")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("RequiereSupervisorEditarPrecio")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("SoloAccesoLocal")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Sucursales")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool>("Supervisor")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Usuarios")
                        .HasColumnType("tinyint(1)");

                    b.Property<bool?>("VinculacionProductos")
                        .HasColumnType("tinyint(1)");

                    b.HasKey("IdAcceso");

                    b.HasIndex("IdUsuario");

                    b.ToTable("UsuarioAcceso");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteActividadEconomica", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteActividadEconomicas")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteAdministracion", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("ContribuyenteAdministracion")
                        .HasForeignKey("ERP_Service.Model.ContribuyenteAdministracion", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ContribuyenteUsuario", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("ContribuyenteUsuarios")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ERP_Service.Model.Usuario", "IdUsuarioNavigation")
                        .WithMany("ContribuyenteUsuarios")
                        .HasForeignKey("IdUsuario")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");

                    b.Navigation("IdUsuarioNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaOffline", b =>
                {
                    b.HasOne("ERP_Service.Model.FacturaOffline", "IdFacturaOfflineNavigation")
                        .WithMany("DetalleFacturas")
                        .HasForeignKey("IdFacturaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.DetalleFacturaProformaOffline", b =>
                {
                    b.HasOne("ERP_Service.Model.FacturaProformaOffline", "IdFacturaProformaOfflineNavigation")
                        .WithMany("DetalleFacturaProformas")
                        .HasForeignKey("IdFacturaProformaOffline")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdFacturaProformaOfflineNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturasFormato", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithOne("FacturasFormato")
                        .HasForeignKey("ERP_Service.Model.FacturasFormato", "IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoEquivalencia", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoEquivalenciaIdProductoNavigations")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoImpuesto", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoImpuestos")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoLineaPaquete", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoLineaPaqueteIdProductoNavigations")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ERP_Service.Model.Producto", "IdProductoLineaNavigation")
                        .WithMany("ProductoLineaPaqueteIdProductoLineaNavigations")
                        .HasForeignKey("IdProductoLinea")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    b.Navigation("IdProductoLineaNavigation");

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPrecio", b =>
                {
                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPrecios")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ProductoPresentacion", b =>
                {
                    b.HasOne("ERP_Service.Model.PresentacionProducto", "IdPresentacionNavigation")
                        .WithMany()
                        .HasForeignKey("IdPresentacion")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ERP_Service.Model.Producto", "IdProductoNavigation")
                        .WithMany("ProductoPresentacions")
                        .HasForeignKey("IdProducto")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdPresentacionNavigation");

                    b.Navigation("IdProductoNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.ReceptorOtrosValore", b =>
                {
                    b.HasOne("ERP_Service.Model.Receptor", "IdReceptorNavigation")
                        .WithMany("ReceptorOtrosValores")
                        .HasForeignKey("IdReceptor")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdReceptorNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("Sucursals")
                        .HasForeignKey("IdContribuyente")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.Terminal", b =>
                {
                    b.HasOne("ERP_Service.Model.Sucursal", "Sucursal")
                        .WithMany("Terminals")
                        .HasForeignKey("IdContribuyente", "IdSucursal")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("FK_Terminal");

                    b.Navigation("Sucursal");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.HasOne("ERP_Service.Model.Contribuyente", "IdContribuyenteNavigation")
                        .WithMany("Usuarios")
                        .HasForeignKey("IdContribuyente");

                    b.Navigation("IdContribuyenteNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.UsuarioAcceso", b =>
                {
                    b.HasOne("ERP_Service.Model.Usuario", "IdUsuarioNavigation")
                        .WithMany("UsuarioAccesos")
                        .HasForeignKey("IdUsuario")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("IdUsuarioNavigation");
                });

            modelBuilder.Entity("ERP_Service.Model.Contribuyente", b =>
                {
                    b.Navigation("ContribuyenteActividadEconomicas");

                    b.Navigation("ContribuyenteAdministracion");

                    b.Navigation("ContribuyenteUsuarios");

                    b.Navigation("FacturasFormato");

                    b.Navigation("Sucursals");

                    b.Navigation("Usuarios");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaOffline", b =>
                {
                    b.Navigation("DetalleFacturas");
                });

            modelBuilder.Entity("ERP_Service.Model.FacturaProformaOffline", b =>
                {
                    b.Navigation("DetalleFacturaProformas");
                });

            modelBuilder.Entity("ERP_Service.Model.Producto", b =>
                {
                    b.Navigation("ProductoEquivalenciaIdProductoNavigations");

                    b.Navigation("ProductoImpuestos");

                    b.Navigation("ProductoLineaPaqueteIdProductoLineaNavigations");

                    b.Navigation("ProductoLineaPaqueteIdProductoNavigations");

                    b.Navigation("ProductoPrecios");

                    b.Navigation("ProductoPresentacions");
                });

            modelBuilder.Entity("ERP_Service.Model.Receptor", b =>
                {
                    b.Navigation("ReceptorOtrosValores");
                });

            modelBuilder.Entity("ERP_Service.Model.Sucursal", b =>
                {
                    b.Navigation("Terminals");
                });

            modelBuilder.Entity("ERP_Service.Model.Usuario", b =>
                {
                    b.Navigation("ContribuyenteUsuarios");

                    b.Navigation("UsuarioAccesos");
                });
#pragma warning restore 612, 618
        }
    }
}
