/*
 * Asks for discounts on a list of product ids, optionally for one receiver. The list starts empty,
 * not null.
 */
using System.Collections.Generic;

namespace ERP_Frontend.Shared.Entities
{
    public class GetDiscountsRequest
    {
        public int? IdReceptor { get; set; }
        public List<long> IdProductos { get; set; } = new List<long>();
    }
}
