/*
 * Synchronizes incoming product batches into the Producto table and serves product lookups.
 * SaveProducts splits a batch by whether each IdProducto already exists, then updates or removes
 * existing products and inserts new ones. All of it is written with one SaveChanges call. The Find
 * overloads return deferred queries with tax and price data included. The paged overload adds a
 * total count, optional dynamic ordering by a column name sent by the client, and Skip/Take.
 */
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

        public (int added, int updated) SaveProducts(List<Producto> productos)
        {
            // One query collects which of the incoming ids are already stored, so the rest of the
            // method can classify each product without further existence checks.
            var productIdsInDB = _context.Producto.Where(x => productos.Select(i => i.IdProducto).Contains(x.IdProducto)).Select(i => i.IdProducto).ToList();
            int added = 0, updated = 0;

            // Example: incoming ids 1, 2 and 3, where only 2 is stored and 3 has Eliminado true.
            // Product 2 is updated here and product 1 is inserted below, giving (1, 1). Product 3
            // is neither stored nor inserted, so it is ignored.
            foreach (var product in productos.Where(x => productIdsInDB.Contains(x.IdProducto)))
            {
                // Taxes and prices are loaded with the entity because UpdateProductProperties
                // replaces both collections.
                var productToUpdate = _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios).Where(x => x.IdProducto == product.IdProducto).FirstOrDefault();
                if (productToUpdate == null)
                    continue;

                // A stored product flagged Eliminado is deleted outright instead of having its
                // flag copied. It still counts toward updated.
                if (product.Eliminado == true)
                    RemoveProduct(productToUpdate);
                else
                    UpdateProductProperties(product, productToUpdate);
                updated++;
            }

            // New products only qualify when Eliminado equals false, so a deletion for a product
            // that was never stored does nothing.
            var productosToInsert = productos.Where(x => !productIdsInDB.Contains(x.IdProducto) && x.Eliminado == false);
            foreach (var item in productosToInsert)
            {
                InsertProduct(item);
                added++;
            }

            // Removals, updates and inserts are all pending until this single SaveChanges call.
            _context.SaveChanges();
            return (added, updated);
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
            // FechaModifica is stamped with the local time rather than copied. IdProducto,
            // IdContribuyente and FechaRegistro are not assigned, so they keep their stored
            // values.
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
            // Both child collections are swapped for the incoming instances rather than merged
            // item by item.
            productToUpdate.ProductoImpuestos = product.ProductoImpuestos;
            productToUpdate.ProductoPrecios = product.ProductoPrecios;
            productToUpdate.StockMaximo = product.StockMaximo;
            productToUpdate.StockMinimo = product.StockMinimo;
            productToUpdate.UltimaCompra = product.UltimaCompra;
            productToUpdate.UltimaVenta = product.UltimaVenta;
            productToUpdate.UnidadMedidaComercial = product.UnidadMedidaComercial;
            productToUpdate.CodigoJalvofen = product.CodigoJalvofen;
            productToUpdate.IdTipoTransaccion = product.IdTipoTransaccion;
            productToUpdate.NumeroVinoSerie = product.NumeroVinoSerie;
            productToUpdate.DetalleSurtidos = product.DetalleSurtidos;
            productToUpdate.IdTipoIvacobradoFabrica = product.IdTipoIvacobradoFabrica;
            productToUpdate.FormaFarmaceutica = product.FormaFarmaceutica;
            productToUpdate.RegistroMedicamento = product.RegistroMedicamento;
            productToUpdate.EsPaquete = product.EsPaquete;
        }

        private void InsertProduct(Producto productToInsert)
        {
            // FechaRegistro and FechaModifica are each set from a separate DateTime.Now call.
            productToInsert.FechaRegistro = System.DateTime.Now;
            productToInsert.FechaModifica = System.DateTime.Now;
            _context.Producto.Add(productToInsert);
        }

        private void RemoveProduct(Producto productToRemove)
        {
            _context.Producto.Remove(productToRemove);
        }

        public Producto Get(long id)
        {
            // Find checks entities already tracked by the context before querying, and returns
            // null when the key is absent.
            return _context.Producto.Find(id);
        }

        /// <summary>
        /// The product with everything hanging off it: taxes, prices, equivalences, package lines
        /// and presentations.
        /// </summary>
        public Producto GetComplete(long id)
        {
            return _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios)
                .Include(x => x.ProductoEquivalenciaIdProductoNavigations)
                .Include(x => x.ProductoLineaPaqueteIdProductoNavigations)
                .Include(x => x.ProductoPresentacions)
                .FirstOrDefault(x => x.IdProducto == id);
        }

        public List<ERP_Frontend.Shared.Entities.ProductoDescuento> GetDepartmentAndLine(int IdContribuyente, List<long> IdProductos)
        {
            // Ids belonging to another taxpayer, or not found, are simply missing from the result.
            // The projection reads only the id, department and line columns.
            return _context.Producto.Where(x => x.IdContribuyente == IdContribuyente && IdProductos.Contains(x.IdProducto))
                .Select(x => new ERP_Frontend.Shared.Entities.ProductoDescuento { IdProducto = x.IdProducto, IdDepartamento = x.IdDepartamento, IdLinea = x.IdLinea })
                .ToList();
        }

        /// <summary>
        /// Like Find, with the equivalence codes loaded so the predicate and the caller can match on
        /// them.
        /// </summary>
        public IEnumerable<Producto> FindByCodeAndEquivalence(Expression<System.Func<Producto, bool>> predicate)
        {
            return _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios)
                .Include(x => x.ProductoEquivalenciaIdProductoNavigations).Where(predicate);
        }

        public IEnumerable<Producto> Find(Expression<System.Func<Producto, bool>> predicate)
        {
            // Returns an unexecuted query, so it runs when enumerated and needs the context to
            // still be alive at that point.
            return _context.Producto.Include(x => x.ProductoImpuestos).Include(x => x.ProductoPrecios).Where(predicate);
        }

        public IEnumerable<Producto> Find(PaginationRequest paginationRequest, Expression<System.Func<Producto, bool>> predicate, out int rowsCount)
        {
            var items = _context.Producto.Include(x => x.ProductoImpuestos).AsQueryable();
            if (predicate != null)
            {
                items = items.Where(predicate);
            }

            // The count is taken after filtering but before ordering and paging, so it is the
            // total number of matches across all pages.
            rowsCount = items.Count();

            if (paginationRequest.order != null)
            {
                // Only the first ordering entry is used. Its column index selects the property
                // name from the client's column list.
                var column = paginationRequest.columns[paginationRequest.order[0].column].data;
                var dir = paginationRequest.order[0].dir.ToString().ToLower();

                // The computed price-with-taxes column is not a Producto property, so it is sorted
                // by PrecioUnitario instead.
                if (column.ToLower() == "precioconimpuestos")
                    column = "PrecioUnitario";

                // Names that do not match a public instance property, ignoring case, leave the
                // query unordered rather than passing an unknown name to Dynamic LINQ's string
                // OrderBy, e.g. "Detalle desc".
                if (typeof(Producto).GetProperty(column, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance) != null)
                    items = items.OrderBy(column + " " + dir);
            }
            
            // Example: start 20 and length 10 return matches 21 to 30. A missing start or length
            // falls back to 0 or 10.
            items = items.Skip(paginationRequest?.start ?? 0).Take(paginationRequest?.length ?? 10);
            return items;
        }
    }
}
