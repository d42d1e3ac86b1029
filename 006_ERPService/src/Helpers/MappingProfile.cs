/*
 * Registers two-way AutoMapper maps between the local product and receptor entities and their
 * shared DTOs. ReverseMap also lets DTOs map back to entities.
 */
using AutoMapper;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;

namespace ERP_Service.Helpers
{
    public class MappingProfile: Profile
    {
        public MappingProfile()
        {
            CreateMap<Producto, ProductoDTO>().ReverseMap();
            CreateMap<ProductoDescuento, ProductoDescuentoDTO>().ReverseMap();
            CreateMap<ProductoPrecio, ProductoPrecioDTO>().ReverseMap();
            CreateMap<ProductoImpuesto, ProductoImpuestoDTO>().ReverseMap();
            CreateMap<Receptor, ReceptorDTO>().ReverseMap();
        }
    }
}
