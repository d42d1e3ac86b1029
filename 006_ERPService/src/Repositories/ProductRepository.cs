using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;

namespace ERP_Service.Repositories
{
    public class ProductRepository : IProductRepository
    {
        protected readonly AppDbContext _context;

        public ProductRepository(AppDbContext context)
        {
            _context = context;
        }

        public void SaveProducts(List<Producto> productos)
        {
            var productIdsInDB = _context.Producto.Where(x => productos.Select(i => i.IdProducto).Contains(x.IdProducto)).Select(i => i.IdProducto).ToList();

            foreach (var product in productos.Where(x => productIdsInDB.Contains(x.IdProducto)))
            {
                var productToUpdate = _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios).Include(x => x.ProductoDescuentos).Where(x => x.IdProducto == product.IdProducto).FirstOrDefault();
                if (productToUpdate == null)
                    continue;

                if (product.Eliminado == true)
                    RemoveProduct(productToUpdate);
                else
                    UpdateProductProperties(product, productToUpdate);
            }

            var productosToInsert = productos.Where(x => !productIdsInDB.Contains(x.IdProducto) && x.Eliminado == false);
            foreach (var item in productosToInsert)
                InsertProduct(item);

            _context.SaveChanges();
        }

        private void UpdateProductProperties(Producto product, Producto productToUpdate)
        {
            productToUpdate.Detalle = product.Detalle;
            productToUpdate.IdProveedor = product.IdProveedor;
            productToUpdate.IdMoneda = product.IdMoneda;
            productToUpdate.UnidadMedida = product.UnidadMedida;
            productToUpdate.UnidadesCaja = product.UnidadesCaja;
            productToUpdate.CodigoCabys = product.CodigoCabys;
            productToUpdate.CodigoCaja = product.CodigoCaja;
            productToUpdate.Activo = product.Activo;
            productToUpdate.Codigo = product.Codigo;
            productToUpdate.CodigoBarras = product.CodigoBarras;
            productToUpdate.CodigoEmpaque = product.CodigoEmpaque;
            productToUpdate.CostoReal = product.CostoReal;
            productToUpdate.Eliminado = product.Eliminado;
            productToUpdate.EsExento = product.EsExento;
            productToUpdate.Existencia = product.Existencia;
            productToUpdate.FechaModifica = System.DateTime.Now;
            productToUpdate.IdSucursal = product.IdSucursal;
            productToUpdate.IdDepartamento = product.IdDepartamento;
            productToUpdate.IdLinea = product.IdLinea;
            productToUpdate.IdLocalizacion = product.IdLocalizacion;
            productToUpdate.IdTipoCodigoProducto = product.IdTipoCodigoProducto;
            productToUpdate.IdTipoProducto = product.IdTipoProducto;
            productToUpdate.PermiteExistenciaNegativa = product.PermiteExistenciaNegativa;
            productToUpdate.PrecioLista = product.PrecioLista;
            productToUpdate.PrecioSugerido = product.PrecioSugerido;
            productToUpdate.PrecioUnitario = product.PrecioUnitario;
            productToUpdate.ProductoDescuentos = product.ProductoDescuentos;
            productToUpdate.ProductoImpuestos = product.ProductoImpuestos;
            productToUpdate.ProductoPrecios = product.ProductoPrecios;
            productToUpdate.StockMaximo = product.StockMaximo;
            productToUpdate.StockMinimo = product.StockMinimo;
            productToUpdate.UltimaCompra = product.UltimaCompra;
            productToUpdate.UltimaVenta = product.UltimaVenta;
            productToUpdate.UnidadMedidaComercial = product.UnidadMedidaComercial;
        }

        private void InsertProduct(Producto productToInsert)
        {
            productToInsert.FechaRegistro = System.DateTime.Now;
            productToInsert.FechaModifica = System.DateTime.Now;
            _context.Producto.Add(productToInsert);
        }

        private void RemoveProduct(Producto productToRemove)
        {
            _context.Producto.Remove(productToRemove);
        }

        public IEnumerable<Producto> Find(Expression<System.Func<Producto, bool>> predicate)
        {
            return _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios).Include(x => x.ProductoDescuentos).Where(predicate);
        }

        public IEnumerable<Producto> Find(PaginationRequest paginationRequest, Expression<System.Func<Producto, bool>> predicate, out int rowsCount)
        {
            var items = _context.Producto.Include(x => x.ProductoImpuestos).AsQueryable();
            if (predicate != null)
            {
                items = items.Where(predicate);
            }

            rowsCount = items.Count();

            if (paginationRequest.order != null)
            {
                var column = paginationRequest.columns[paginationRequest.order[0].column].data;
                var dir = paginationRequest.order[0].dir.ToString().ToLower();

                if (column.ToLower() == "precioconimpuestos")
                    column = "PrecioUnitario";

                if (typeof(Producto).GetProperty(column, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance) != null)
                    items = items.OrderBy(column + " " + dir);
            }
            
            items = items.Skip(paginationRequest?.start ?? 0).Take(paginationRequest?.length ?? 10);
            return items;
        }
    }
}
