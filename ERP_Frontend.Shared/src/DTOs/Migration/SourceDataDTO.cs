using ERP_Frontend.Shared.Utilities;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// One foreign key in the source schema, linking a column to its referenced table and column.
    /// </summary>
    public class SourceForeignKeyDTO
    {
        public string ColumnName { get; set; } = null!;
        public string ReferencedTable { get; set; } = null!;
        public string ReferencedColumn { get; set; } = null!;
    }

    /// <summary>
    /// One cell of the preview grid for an imported file. Value holds the typed value and
    /// OriginalValue keeps the raw text.
    /// </summary>
    public class InferredPreviewCellDTO
    {
        /// <summary>
        /// Correct typed value for JSON serialization.
        ///   DateTime → "2024-01-15T00:00:00" or null
        ///   decimal  → 1234.56m  or null
        ///   int      → 42        or null
        ///   bool     → true      or null
        ///   string   → "abc"     or null
        /// </summary>
        public object? Value { get; set; }

        /// <summary>
        /// This defaults to String, so a cell whose type was never inferred is treated as text.
        /// </summary>
        public InferredDataType InferredType { get; set; } = InferredDataType.String;

        /// <summary>Raw original value from file (for tooltip / debug).</summary>
        public string OriginalValue { get; set; }
    }
}
