namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Configuración de mapeo de una tabla fuente a tabla destino
    /// </summary>
    public class TableMappingDTO
    {
        /// <summary>
        /// Identificador único del mapeo
        /// </summary>
        public string MappingId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Tipo de fuente: tabla parseada o query libre
        /// </summary>
        public SourceDataType SourceType { get; set; } = SourceDataType.Table;

        /// <summary>
        /// Tabla fuente (cuando SourceType == Table)
        /// </summary>
        public string SourceTableName { get; set; } = string.Empty;

        /// <summary>
        /// Alias de la tabla fuente en el SELECT
        /// </summary>
        public string SourceTableAlias { get; set; } = "src";

        /// <summary>
        /// Query SQL personalizada (cuando SourceType == CustomQuery)
        /// Se usará como: ({CustomSourceQuery}) AS [SourceTableAlias]
        /// </summary>
        public string? CustomSourceQuery { get; set; }

        /// <summary>
        /// Columnas encontradas en la query personalizada (se parsean automáticamente)
        /// Se usan para poder mapear a columnas destino en el UI
        /// </summary>
        public List<ParsedColumnDTO> CustomQueryColumns { get; set; } = new();

        /// <summary>
        /// Tabla destino (ej: Factura, Cliente, Producto)
        /// </summary>
        public TargetTableType TargetTable { get; set; }

        /// <summary>
        /// Nombre para mostrar en el UI
        /// </summary>
        public string? DisplayName { get; set; }

        /// <summary>
        /// Condición WHERE adicional
        /// </summary>
        public string? WhereClause { get; set; }

        /// <summary>
        /// Mapeo de columnas destino → fuente
        /// </summary>
        public List<ColumnMappingDTO> ColumnMappings { get; set; } = new();

        /// <summary>
        /// Tablas relacionadas que se migran junto con esta tabla principal.
        /// Ya NO genera script separado; se integra como LEFT JOIN + inline columns.
        /// </summary>
        public List<RelatedTableMappingDTO> RelatedMappings { get; set; } = new();

        /// <summary>
        /// Si este mapeo está habilitado
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Orden de ejecución
        /// </summary>
        public int ExecutionOrder { get; set; }

        /// <summary>
        /// Notas/comentarios
        /// </summary>
        public string? Notes { get; set; }

        /// <summary>
        /// Si está usando query personalizada como fuente
        /// </summary>
        public bool IsCustomQuery => SourceType == SourceDataType.CustomQuery;
    }
}
