using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ERP_Service.Repositories
{
    public class DescuentoRepository : IDescuentoRepository
    {
        protected readonly AppDbContext _context;
        public DescuentoRepository(AppDbContext context)
        {
            _context = context;
        }

        public Descuento? GetDiscount(int IdContribuyente, long idProducto, int? idDepartamento, int? idLinea, int? idReceptor)
        {
            // Get all applicable discounts in order of specificity
            idReceptor = idReceptor != 0 ? idReceptor : null;
            var fechaActual = DateOnly.FromDateTime(DateTime.Now);
            // Rules count only if active, not deleted, and within dates that include both end
            // days. An idReceptor of 0 was turned into null above, so it is handled as "no
            // customer".
            var query = _context.Descuentos
                .Where(d => d.Eliminado == null || d.Eliminado == false)
                .Where(d => d.Activo == true)
                .Where(d => d.FechaInicio <= fechaActual && (d.FechaFin == null || d.FechaFin >= fechaActual));

            // 1. Check for discount by IdReceptor and IdProducto
            var discount = query.Where(d => d.IdProducto == idProducto && (d.IdReceptor == idReceptor || d.IdReceptor == null)).OrderBy(d => d.IdReceptor.HasValue ? 0 : 1).FirstOrDefault();
            if (discount != null) return discount;

            // 2. Check for discount by IdReceptor and IdLinea
            if (idLinea.HasValue)
            {
                // Sorting customer-specific rules (0) before general ones (1) means a rule for
                // this customer wins over a general rule at the same level. The steps before this
                // one follow the same pattern.
                discount = query.Where(d => d.IdLinea == idLinea && d.IdProducto == null && (d.IdReceptor == idReceptor || d.IdReceptor == null)).OrderBy(d => d.IdReceptor.HasValue ? 0 : 1).FirstOrDefault();
                if (discount != null) return discount;
            }

            // 3. Check for discount by IdReceptor and IdDepartamento
            if (idDepartamento.HasValue)
            {
                discount = query.Where(d => d.IdDepartamento == idDepartamento && d.IdLinea == null && d.IdProducto == null && (d.IdReceptor == idReceptor || d.IdReceptor == null)).OrderBy(d => d.IdReceptor.HasValue ? 0 : 1).FirstOrDefault();
                if (discount != null) return discount;
            }

            // 4. Check for discount by IdReceptor, IdDepartamento and IdLinea without product
            if(idDepartamento.HasValue || idLinea.HasValue)
            {
                // Both line and department must equal the arguments exactly, and a null argument
                // matches only a null column, so this finds rules that pair a given line with a
                // given department. There is no ordering, so any one of several matches may be
                // returned.
                discount = query.Where(d => d.IdReceptor == idReceptor
                    && d.IdDepartamento == idDepartamento
                    && d.IdLinea == idLinea
                    && d.IdProducto == null).FirstOrDefault();
                if (discount != null) return discount;
            }

            // 5. Check for discount by IdReceptor and OrigenDescuento = seleccion
            if (idReceptor.HasValue)
            {
                // Only rules with origin "04" for this customer and no product, line or department
                // count here.
                discount = query.Where(d => d.IdReceptor == idReceptor && d.IdOrigenDescuento == "04" && d.IdProducto == null
                    && d.IdLinea == null
                    && d.IdDepartamento == null
                    ).FirstOrDefault();
                if (discount != null) return discount;
            }

            return null;
        }

        public void ApplyDiscountToProduct(Producto product, int idContribuyente, int? idReceptor)
        {
            var discount = GetDiscount(idContribuyente, product.IdProducto, product.IdDepartamento, product.IdLinea, idReceptor);
            if (discount != null)
            {
                // This replaces any existing list. When no rule is found, the product is left as
                // it was.
                product.Descuentos = new List<Descuento> { discount };
            }
        }

        public void SaveDiscounts(List<Descuento> descuentos)
        {
            // I have a list of "Descuento", some of hose have "Eliminado" = true and have to be removed from the database,
            // some of them are existin in the database and have to be updated, and some of them are not in the database and have to be inserted.
            var descuentosIdsInDB = _context.Descuentos
                .Where(x => descuentos.Select(i => i.IdDescuento).Contains(x.IdDescuento))
                .Select(i => i.IdDescuento).ToList();
            var descuentosToUpdate = descuentos.Where(x => descuentosIdsInDB.Contains(x.IdDescuento));
            foreach (var record in descuentosToUpdate)
            {
                // Remove the discount if it is marked as deleted
                var discount = _context.Descuentos.FirstOrDefault(x => x.IdDescuento == record.IdDescuento);
                if (discount == null)
                    continue; // Clasula de guarda because of a WTF Exception on production server
                // Removal is a real delete, not setting the flag.
                if (record.Eliminado == true)
                {
                    _context.Descuentos.Remove(discount);
                    continue;
                }
                UpdateDiscountProperties(record, discount);
            }
            // Incoming records flagged as deleted whose id is not stored are dropped.
            var descuentosToInsert = descuentos.Where(x => !descuentosIdsInDB.Contains(x.IdDescuento) && x.Eliminado != true);
            foreach (var record in descuentosToInsert)
            {
                InsertDiscount(record);
            }
            // Nothing reaches the database before this one call.
            _context.SaveChanges();
        }

        /// <summary>
        /// The first argument is the incoming data and the second is the tracked entity.
        /// FechaRegistro is not copied, so the stored value stays.
        /// </summary>
        private void UpdateDiscountProperties(Descuento discount, Descuento discountToUpdate)
        {
            discountToUpdate.FechaModifica = DateTime.Now;
            discountToUpdate.IdOrigenDescuento = discount.IdOrigenDescuento;
            discountToUpdate.IdTipoDescuento = discount.IdTipoDescuento;
            discountToUpdate.Naturaleza = discount.Naturaleza;
            discountToUpdate.IdReceptor = discount.IdReceptor;
            discountToUpdate.IdProducto = discount.IdProducto;
            discountToUpdate.IdDepartamento = discount.IdDepartamento;
            discountToUpdate.IdLinea = discount.IdLinea;
            discountToUpdate.PorcentajeDescuento = discount.PorcentajeDescuento;
            discountToUpdate.FechaInicio = discount.FechaInicio;
            discountToUpdate.FechaFin = discount.FechaFin;
            discountToUpdate.Activo = discount.Activo;
            discountToUpdate.IdUsuario = discount.IdUsuario;
            discountToUpdate.IdUsuarioModifica = discount.IdUsuarioModifica;
            discountToUpdate.Eliminado = discount.Eliminado;
        }

        private void InsertDiscount(Descuento toInsert)
        {
            toInsert.FechaRegistro = DateTime.Now;
            toInsert.FechaModifica = DateTime.Now;
            _context.Descuentos.Add(toInsert);
        }
    }
}
