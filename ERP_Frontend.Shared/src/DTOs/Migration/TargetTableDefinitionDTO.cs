namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Representa una tabla de destino en el sistema ERP
    /// </summary>
    public class TargetTableDefinitionDTO
    {
        /// <summary>
        /// Tipo de tabla
        /// </summary>
        public TargetTableType TableType { get; set; }

        /// <summary>
        /// Nombre de la tabla en SQL
        /// </summary>
        public string SqlTableName { get; set; } = string.Empty;

        /// <summary>
        /// Nombre para mostrar al usuario
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Descripción de la tabla
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// Columnas de la tabla
        /// </summary>
        public List<TargetColumnDefinitionDTO> Columns { get; set; } = new();

        /// <summary>
        /// Tablas relacionadas que deben crearse
        /// </summary>
        public List<TargetTableType> RelatedTables { get; set; } = new();

        /// <summary>
        /// Variables del sistema requeridas
        /// </summary>
        public List<MigrationVariable> RequiredVariables { get; set; } = new();

        /// <summary>
        /// Orden sugerido de generación
        /// </summary>
        public int SuggestedOrder { get; set; }

        /// <summary>
        /// Tabla padre (si es tabla relacionada)
        /// </summary>
        public TargetTableType? ParentTable { get; set; }
    }
}
