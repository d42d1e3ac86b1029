namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Representa una tabla encontrada en el script SQL fuente
    /// </summary>
    public class ParsedTableDTO
    {
        /// <summary>
        /// Esquema de la tabla (ej: Factura, Producto)
        /// </summary>
        public string? Schema { get; set; }

        /// <summary>
        /// Nombre de la tabla
        /// </summary>
        public string TableName { get; set; } = string.Empty;

        /// <summary>
        /// Columnas de la tabla
        /// </summary>
        public List<ParsedColumnDTO> Columns { get; set; } = new();
    }

    /// <summary>
    /// Representa una columna de una tabla parseada
    /// </summary>
    public class ParsedColumnDTO
    {
        /// <summary>
        /// Nombre de la columna
        /// </summary>
        public string ColumnName { get; set; } = string.Empty;

        /// <summary>
        /// Tipo de dato (ej: varchar(50), int, decimal(18,2))
        /// </summary>
        public string DataType { get; set; } = string.Empty;

        /// <summary>
        /// Longitud máxima (para strings)
        /// </summary>
        public int? MaxLength { get; set; }

        /// <summary>
        /// Precisión (para decimales)
        /// </summary>
        public int? Precision { get; set; }

        /// <summary>
        /// Escala (para decimales)
        /// </summary>
        public int? Scale { get; set; }

        /// <summary>
        /// Si es nullable
        /// </summary>
        public bool IsNullable { get; set; } = true;

        /// <summary>
        /// Si es parte de la clave primaria
        /// </summary>
        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// Si es identity/autoincrement
        /// </summary>
        public bool IsAutoIncrement { get; set; }

        /// <summary>
        /// Valor por defecto
        /// </summary>
        public string? DefaultValue { get; set; }

        /// <summary>
        /// Posición ordinal
        /// </summary>
        public int OrdinalPosition { get; set; }

        /// <summary>
        /// Obtiene una representación legible del tipo
        /// </summary>
        public string GetDataTypeDisplay()
        {
            // MaxLength takes priority; a column with both length and precision is shown with
            // length only.
            if (MaxLength.HasValue)
                return $"{DataType}({MaxLength})";
            // Example: decimal with Precision 18 and Scale 2 shows as decimal(18,2).
            if (Precision.HasValue && Scale.HasValue)
                return $"{DataType}({Precision},{Scale})";
            // Precision without Scale shows one argument, e.g. float(53).
            if (Precision.HasValue)
                return $"{DataType}({Precision})";
            // With no size information the raw type is returned unchanged, e.g. int.
            return DataType;
        }
    }
}
