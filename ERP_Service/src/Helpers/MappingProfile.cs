/*
 * Registers AutoMapper maps between database entities and shared transfer objects. Most pairs map
 * matching member names in both directions through ReverseMap. The exceptions flatten product
 * package lines, keep a terminal's branch out of the mapping, and convert pro-forma invoice ids
 * and credit terms.
 */
using AutoMapper;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.ERPService.DTOs;
using ERP_Service.Model;

namespace ERP_Service.Helpers
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<Producto, ProductoDTO>().ReverseMap();
            CreateMap<Descuento, DescuentoDTO>().ReverseMap();
            CreateMap<ProductoPrecio, ProductoPrecioDTO>().ReverseMap();
            CreateMap<ProductoImpuesto, ProductoImpuestoDTO>().ReverseMap();
            CreateMap<ProductoEquivalencia, ProductoEquivalenciaDTO>().ReverseMap();


            

            // Package line DTOs copy code, description and real cost from the linked product. When
            // that navigation property is null, code and description become null and cost becomes
            // 0.
            CreateMap<ProductoLineaPaquete, ProductoLineaPaqueteDTO>()
                .ForMember(dest => dest.CodigoProducto,
                       opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null ? src.IdProductoLineaNavigation.Codigo : (string?)null))
                .ForMember(dest => dest.Descripcion,
                       opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null ? src.IdProductoLineaNavigation.Detalle : (string?)null))
                .ForMember(dest => dest.CostoReal,
                           opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null
                                                     ? src.IdProductoLineaNavigation.CostoReal
                                                     : 0))
                .ReverseMap();

            CreateMap<Receptor, ReceptorDTO>().ReverseMap();
            CreateMap<ConfiguracionServicio, ConfiguracionServicioDTO>().ReverseMap();
            CreateMap<Usuario, UsuarioDTO>().ReverseMap();
            CreateMap<UsuarioAcceso, UsuarioAccesoDTO>().ReverseMap();
            CreateMap<Contribuyente, ContribuyenteDTO>().ReverseMap();
            CreateMap<ContribuyenteActividadEconomica, ContribuyenteActividadEconomicaDTO>().ReverseMap();
            CreateMap<ContribuyenteAdministracion, ContribuyenteAdministracionDTO>().ReverseMap();
            CreateMap<Sucursal, SucursalDTO>().ReverseMap();
            // Sucursal is ignored in both directions, so mapping a terminal never copies or
            // overwrites its branch object. The Ignore is repeated after ReverseMap to cover the
            // DTO-to-entity direction.
            CreateMap<Terminal, TerminalDTO>()
                                              .ForMember(dest => dest.Sucursal, opt => opt.Ignore())
                                              .ReverseMap()
                                              .ForMember(dest => dest.Sucursal, opt => opt.Ignore());
            CreateMap<ReceptorOtrosValore, ReceptorOtrosValoresDTO>().ReverseMap();
            // The offline entity's id feeds IdFacturaProforma, and the credit-term string becomes
            // whole days: "30" gives 30, null or "" gives 0, and non-integer text makes int.Parse
            // throw. Detail lines are skipped in both directions.
            CreateMap<FacturaProformaOffline, FacturaProformaDTO>()
                .ForMember(dest => dest.IdFacturaProforma, opt => opt.MapFrom(src => src.IdFacturaProformaOffline))
                .ForMember(dest => dest.PlazoCreditoEnDias, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.PlazoCredito) ? 0 : int.Parse(src.PlazoCredito)))
                .ForMember(dest => dest.DetalleFacturaProformas, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(dest => dest.IdFacturaProformaOffline, opt => opt.MapFrom(src => src.IdFacturaProforma))
                .ForMember(dest => dest.PlazoCredito, opt => opt.MapFrom(src => src.PlazoCreditoEnDias.ToString()))
                .ForMember(dest => dest.DetalleFacturaProformas, opt => opt.Ignore());

            CreateMap<ActividadEconomica, ActividadEconomicaDTO>().ReverseMap();
            CreateMap<OrigenDocumento, OrigenDocumentoDTO>().ReverseMap();
            CreateMap<TipoPrecio, TipoPrecioDTO>().ReverseMap();
        }
    }
}
