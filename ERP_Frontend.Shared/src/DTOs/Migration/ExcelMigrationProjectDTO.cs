namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Proyecto de migracion Excel completo (serializable a .erpexcelmap).
    /// Analogo a MigrationProjectDTO pero para fuentes Excel.
    /// </summary>
    public class ExcelMigrationProjectDTO
    {
        /// <summary>
        /// Identificador unico del proyecto
        /// </summary>
        public string ProjectId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Nombre del proyecto
        /// </summary>
        public string ProjectName { get; set; } = string.Empty;

        /// <summary>
        /// Nombre del cliente/negocio
        /// </summary>
        public string ClientName { get; set; } = string.Empty;

        /// <summary>
        /// Cedula/RUC del cliente
        /// </summary>
        public string? ClientIdentification { get; set; }

        /// <summary>
        /// Configuracion del archivo Excel/CSV importado
        /// </summary>
        public ExcelImportConfigDTO ImportConfig { get; set; } = new();

        /// <summary>
        /// Tabla destino principal
        /// </summary>
        public TargetTableType TargetTable { get; set; }

        /// <summary>
        /// Mapeo de columnas de la tabla principal
        /// </summary>
        public List<ColumnMappingDTO> ColumnMappings { get; set; } = new();

        /// <summary>
        /// Tablas relacionadas con sus mapeos
        /// </summary>
        public List<ExcelRelatedTableMappingDTO> RelatedMappings { get; set; } = new();

        /// <summary>
        /// Variables del sistema
        /// </summary>
        public MigrationVariablesDTO Variables { get; set; } = new();

        /// <summary>
        /// Opciones de generacion de script
        /// </summary>
        public ExcelScriptOptionsDTO ScriptOptions { get; set; } = new();

        /// <summary>
        /// Datos parseados del archivo (se cargan al abrir el proyecto)
        /// Cada fila es un diccionario columnName → valor
        /// </summary>
        public List<Dictionary<string, string>> ParsedData { get; set; } = new();

        /// <summary>
        /// Fecha de creacion
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Fecha de ultima modificacion
        /// </summary>
        public DateTime ModifiedAt { get; set; } = DateTime.Now;
    }

    /// <summary>
    /// Mapeo de una tabla relacionada para fuentes Excel.
    /// </summary>
    public class ExcelRelatedTableMappingDTO
    {
        /// <summary>
        /// A fresh GUID per instance; a deserialised project keeps the stored value because the
        /// setter overwrites it.
        /// </summary>
        public string MappingId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Tabla destino relacionada
        /// </summary>
        public TargetTableType RelatedTable { get; set; }

        /// <summary>
        /// Habilitado o no
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Mapeo de columnas de la tabla relacionada
        /// </summary>
        public List<ColumnMappingDTO> ColumnMappings { get; set; } = new();

        /// <summary>
        /// Mapeos de precios (solo para tablas de precios)
        /// </summary>
        public List<ExcelPriceMappingDTO> PriceMappings { get; set; } = new();

        /// <summary>
        /// Mapeo de impuestos (solo para impuestos por línea)
        /// </summary>
        public ExcelTaxMappingDTO? TaxMapping { get; set; }
    }

    /// <summary>
    /// Mapeo de precio para fuentes Excel.
    /// PriceSourceType ya no existe: siempre es LineColumnWithCalculation (o None si no hay columna).
    /// </summary>
    public class ExcelPriceMappingDTO
    {
        /// <summary>
        /// IdTipoPrecio identifies which price list the column feeds; the UtilidadPorcentaje or
        /// PrecioConImpuesto fields apply depending on CalculationMode.
        /// </summary>
        public int IdTipoPrecio { get; set; }
        public string ExcelColumn { get; set; } = string.Empty;
        public string TipoPrecioDescripcion { get; set; } = string.Empty;
        public bool IsEnabled { get; set; } = true;

        public PriceCalculationMode CalculationMode { get; set; } = PriceCalculationMode.None;
        /// <summary>
        /// 13 is the fixed IVA used while IvaSource is FixedPercentage.
        /// </summary>
        public decimal IvaPercentage { get; set; } = 13m;
        public IvaPercentageSource IvaSource { get; set; } = IvaPercentageSource.FixedPercentage;

        /// <summary>Columna Excel con % de utilidad (calculado o fijo)</summary>
        public string? UtilidadPorcentajeColumn { get; set; }

        /// <summary>Columna Excel con precio ya con impuesto</summary>
        public string? PrecioConImpuestoColumn { get; set; }

        /// <summary>Valor fijo de % de utilidad cuando no hay columna</summary>
        public decimal? UtilidadPorcentajeFijo { get; set; }

        /// <summary>Valor fijo de precio con impuesto cuando no hay columna</summary>
        public decimal? PrecioConImpuestoFijo { get; set; }

        /// <summary>Columna CABYS para detectar tarifa de IVA (opcional)</summary>
        public string? CabysColumnForIva { get; set; }
    }

    /// <summary>
    /// Mapeo de impuesto para fuentes Excel.
    /// </summary>
    public class ExcelTaxMappingDTO
    {
        /// <summary>
        /// Columna Excel con el código CABYS
        /// </summary>
        public string? CabysColumn { get; set; }

        /// <summary>
        /// Columna Excel con la tarifa IVA
        /// </summary>
        public string? IvaColumn { get; set; }

        /// <summary>
        /// Si se debe usar el catálogo CABYS para determinar IVA
        /// </summary>
        public bool UseCabysLookup { get; set; } = true;

        /// <summary>
        /// Valor fijo de tipo de impuesto
        /// </summary>
        public string? FixedIdTipoImpuesto { get; set; }

        /// <summary>
        /// Valor fijo de tarifa de impuesto
        /// </summary>
        public string? FixedIdTarifaImpuesto { get; set; }
    }

    /// <summary>
    /// Opciones de generacion de script para fuentes Excel.
    /// </summary>
    public class ExcelScriptOptionsDTO
    {
        /// <summary>
        /// Defaults build lookups as subqueries, wrapped in transactions, in batches of 100 rows;
        /// identity insert stays off.
        /// </summary>
        public LookupResolutionMode LookupMode { get; set; } = LookupResolutionMode.GenerateSubqueries;
        public bool IncludeComments { get; set; } = true;
        public bool UseTransactions { get; set; } = true;
        public bool IncludeVariableDeclarations { get; set; } = true;
        /// <summary>
        /// Number of data rows per generated batch; values must be positive for batching to make
        /// progress.
        /// </summary>
        public int BatchSize { get; set; } = 100;
        public bool IncludeRowCounts { get; set; } = true;
        public bool HandleIdentityInsert { get; set; } = false;
        public bool IncludeDebugComments { get; set; } = false;
    }
}
