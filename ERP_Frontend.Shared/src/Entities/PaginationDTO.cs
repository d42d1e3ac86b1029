/*
 * Describes the column, search and ordering parts of a table paging request. Column.data is read
 * and written through IntToStringJsonConverter under the explicit JSON name "data". Order.column
 * is an index into the request's column list. Each column may carry its own Search besides the
 * request-wide one.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using ERP_Frontend.Shared.Extensions;

namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Gets the data of a column included in the DataTable
    /// </summary>
    public class Column
    {
        /// <summary>
        /// Used to get the data source of the column
        /// </summary>
        [JsonConverter(typeof(IntToStringJsonConverter))]
        [JsonPropertyName("data")]
        public string data { get; set; } = null!;

        /// <summary>
        /// Used to get the display name of column
        /// </summary>
        public string? name { get; set; }
        
        /// <summary>
        /// Gets the value by applied the Search filter
        /// </summary>
        public bool searchable { get; set; }

        /// <summary>
        /// Gets the value by applied the Sorted filter
        /// </summary>
        public bool orderable { get; set; }
        /// <summary>
        /// Per-column search, separate from the request-wide search; null when none is sent.
        /// </summary>
        public Search? search { get; set; }
    }

    /// <summary>
    /// Gets the post parameter of Column
    /// </summary>
    public class Search
    {
        /// <summary>
        /// Text to match; null when no search value is sent.
        /// </summary>
        public string? value { get; set; }
        /// <summary>
        /// Sent alongside value; defaults to false.
        /// </summary>
        public bool regex { get; set; }
    }

    /// <summary>
    /// Gets the data about the column that is used to order the data in the DataTable
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Gets the column index that is used to order the records in the DataTable
        /// </summary>
        public int column { get; set; }

        /// <summary>
        /// Gets the direction the records are ordered - asc or desc.
        /// </summary>
        public string? dir { get; set; }
    }
}
