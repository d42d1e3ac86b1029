using AutoMapper;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.ERPService.DTOs;
using ERP_Service.Model;
using System;

namespace ERP_Service.Helpers
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // These pairs rely on members with matching names, and ReverseMap lets the same map
            // run both ways.
            CreateMap<Producto, ProductoDTO>().ReverseMap();
            CreateMap<Descuento, DescuentoDTO>().ReverseMap();
            CreateMap<ProductoPrecio, ProductoPrecioDTO>().ReverseMap();
            CreateMap<ProductoImpuesto, ProductoImpuestoDTO>().ReverseMap();
            CreateMap<ProductoEquivalencia, ProductoEquivalenciaDTO>().ReverseMap();

            // Code, description and real cost come from the linked product line. With no linked
            // line, the text fields stay null and CostoReal becomes 0 rather than null.
            CreateMap<ProductoLineaPaquete, ProductoLineaPaqueteDTO>()
            .ForMember(
                dest => dest.CodigoProducto,
                opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null ? src.IdProductoLineaNavigation.Codigo : null)
            )
            .ForMember(
                dest => dest.Descripcion,
                opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null ? src.IdProductoLineaNavigation.Detalle : null)
            )
            .ForMember(
                dest => dest.CostoReal,
                opt => opt.MapFrom(src => src.IdProductoLineaNavigation != null ? src.IdProductoLineaNavigation.CostoReal : (decimal?)0)
            )
            .ReverseMap();

            CreateMap<Receptor, ReceptorDTO>().ReverseMap();
            CreateMap<ConfiguracionServicio, ConfiguracionServicioDTO>().ReverseMap();
            CreateMap<Usuario, UsuarioDTO>().ReverseMap();
            CreateMap<UsuarioAcceso, UsuarioAccesoDTO>().ReverseMap();
            CreateMap<Contribuyente, ContribuyenteDTO>().ReverseMap();
            CreateMap<ContribuyenteActividadEconomica, ContribuyenteActividadEconomicaDTO>().ReverseMap();
            CreateMap<ContribuyenteAdministracion, ContribuyenteAdministracionDTO>().ReverseMap();
            CreateMap<Sucursal, SucursalDTO>().ReverseMap();

            // Sucursal is ignored in both directions, so a mapped terminal never carries its
            // branch. It has to be set separately.
            CreateMap<Terminal, TerminalDTO>()
            .ForMember(dest => dest.Sucursal, opt => opt.Ignore()) // Ignoramos el mapeo automático
            .ReverseMap()
            .ForMember(dest => dest.Sucursal, opt => opt.Ignore()); // No necesitamos mapear en sentido inverso

            CreateMap<ReceptorOtrosValore, ReceptorOtrosValoresDTO>().ReverseMap();

            // The stored record and the DTO name the key and the credit term differently, so both
            // directions map them explicitly. An empty or null PlazoCredito reads as 0 days. Text
            // that isn't a whole number makes Int32.Parse throw during mapping. Going back, 0 days
            // is written as "0", not as an empty value.
            CreateMap<FacturaProformaOffline, FacturaProformaDTO>()
            .ForMember(
                dest => dest.IdFacturaProforma,
                opt => opt.MapFrom(src => src.IdFacturaProformaOffline)
            )
            .ForMember(
                dest => dest.PlazoCreditoEnDias,
                opt => opt.MapFrom(src => string.IsNullOrEmpty(src.PlazoCredito) ? 0 : Int32.Parse(src.PlazoCredito))
            )
            .ForMember(dest => dest.DetalleFacturaProformas, opt => opt.Ignore()) // Ignorar colección que requiere conversión
            .ReverseMap()
            .ForMember(
                   dest => dest.IdFacturaProformaOffline,
                   opt => opt.MapFrom(src => src.IdFacturaProforma)
            )
            .ForMember(
              dest => dest.PlazoCredito,
              opt => opt.MapFrom(src => src.PlazoCreditoEnDias.ToString())
            )
            .ForMember(dest => dest.DetalleFacturaProformas, opt => opt.Ignore()); // Ignorar colección que requiere conversión

            CreateMap<ActividadEconomica, ActividadEconomicaDTO>().ReverseMap();
            CreateMap<OrigenDocumento, OrigenDocumentoDTO>().ReverseMap();
            CreateMap<TipoPrecio, TipoPrecioDTO>().ReverseMap();
        }
    }
}
