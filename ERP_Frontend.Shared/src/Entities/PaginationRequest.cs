using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Class to handle the Pagination request
    /// </summary>
    public class PaginationRequest
    {
        /// <summary>
        /// Used to get the number of rows to be drawn
        /// </summary>
        public int draw { get; set; }

        /// <summary>
        /// Used to get the page number
        /// So we will calculate the start as PageNumber * Size
        /// </summary>
        public int? start { get; set; } = 0;

        /// <summary>
        /// Gets the required page size from the request
        /// </summary>
        public int? length { get; set; } = 10;

        /// <summary>
        /// Gets the data of all the columns included in the DataTable
        /// </summary>
        public List<Column>? columns { get; set; }

        /// <summary>
        /// Gets the post parameter
        /// </summary>
        public Search? search { get; set; }

        /// <summary>
        /// Gets the data about the column that is used to order the data in the DataTable
        /// </summary>
        public List<Order>? order { get; set; }

        /// <summary>
        /// Bool to indicate if required to use pagination
        /// </summary>
        public bool usePagination { get; set; } = true;

        /// <summary>
        /// Gets and sets the search filter start date
        /// </summary>
        public DateTime? startDate { get; set; }

        /// <summary>
        /// Gets and sets the search filter end date
        /// </summary>
        public DateTime? endDate { get; set; }
    }
}
