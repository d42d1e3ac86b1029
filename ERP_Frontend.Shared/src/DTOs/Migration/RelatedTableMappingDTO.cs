namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Mapeo de una tabla relacionada.
    /// Cada fila de la tabla relacionada se mapea desde una columna de la tabla principal
    /// o desde una tabla adicional diferente (con query personalizada).
    /// </summary>
    public class RelatedTableMappingDTO
    {
        /// <summary>
        /// Identificador único
        /// </summary>
        public string RelatedMappingId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Tabla destino (ej: DetalleFacturaLinea)
        /// </summary>
        public TargetTableType RelatedTable { get; set; }

        /// <summary>
        /// Tipo de fuente: columnas del padre o query libre
        /// </summary>
        public RelatedSourceType SourceType { get; set; } = RelatedSourceType.ParentColumns;

        /// <summary>
        /// Query SQL personalizada (cuando SourceType == CustomQuery)
        /// Se usará como: ({CustomSourceQuery}) derivedTable
        /// </summary>
        public string? CustomSourceQuery { get; set; }

        /// <summary>
        /// Columnas encontradas en la query personalizada (se parsean automáticamente)
        /// Se poblan al escribir/cambiar la query
        /// </summary>
        public List<ParsedColumnDTO> CustomQueryColumns { get; set; } = new();

        /// <summary>
        /// Columna de la tabla destino que vincula con el padre
        /// (ej: IdFactura en DetalleFacturaLinea)
        /// Cuando SourceType == ParentColumns, se auto-vincula por PK del padre
        /// Cuando SourceType == CustomQuery, el usuario debe especificarla
        /// </summary>
        public string? ParentKeyColumn { get; set; }

        /// <summary>
        /// Columna de la query (fuente o padre) que vincula con el padre.
        /// Se usa como: WHERE [Query].[ParentSourceColumn] = [Padre].[IdOrigen]
        ///
        /// Para ParentColumns: se auto-configura con la PK del padre
        /// Para CustomQuery: el usuario la especifica (ej: "IdTipoPrecio")
        ///
        /// Ejemplo: WHERE src.[ParentSourceColumn] = TM_0.[IdOrigen]
        /// </summary>
        public string? ParentSourceColumn { get; set; }

        /// <summary>
        /// Si genera múltiples filas (1:N) por cada fila padre
        /// </summary>
        public bool IsOneToMany { get; set; } = false;

        /// <summary>
        /// Condición WHERE adicional para filtrar (ej: BonificacionLinea = 'N')
        /// </summary>
        public string? Condition { get; set; }

        /// <summary>
        /// Mapeo de columnas destino → fuente
        /// </summary>
        public List<ColumnMappingDTO> ColumnMappings { get; set; } = new();

        /// <summary>
        /// Si está habilitado
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Nombre para mostrar
        /// </summary>
        public string? DisplayName { get; set; }

        /// <summary>
        /// Orden de ejecución
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Si está usando query personalizada
        /// </summary>
        public bool IsCustomQuery => SourceType == RelatedSourceType.CustomQuery;
    }
}
