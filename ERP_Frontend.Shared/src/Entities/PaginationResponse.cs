/*
 * Generic page of rows for a table view, pairing the rows in data with draw and the total and
 * filtered record counts. data starts as an empty list, so a response built without rows carries
 * an empty collection, not null.
 */
namespace ERP_Frontend.Shared.Entities
{
    public class PaginationResponse<T>
    {
        /// <summary>
        /// Used to get the number of rows to be drawn
        /// </summary>
        public int draw { get; set; }

        /// <summary>
        /// Gets the the number of rows filtered
        /// If you are not using some filter, then can put this value not them as {get; set;} and remove this property, because that will be equal to recordsTotal.
        /// </summary>
        public int recordsFiltered { get; set; }

        /// <summary>
        /// Number of records in the datagrid
        /// </summary>
        public int recordsTotal { get; set; }

        /// <summary>
        /// Gets the Collection of records needs to be displayed on the DataTable
        /// </summary>
        public IEnumerable<T> data { get; set; } = new List<T>();
    }
}
