namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Mapeo de una columna destino a su origen.
    /// La columna origen puede venir de la tabla principal o de un LookUp.
    /// </summary>
    public class ColumnMappingDTO
    {
        /// <summary>
        /// Nombre de la columna en la tabla destino
        /// </summary>
        public string TargetColumn { get; set; } = string.Empty;

        /// <summary>
        /// Tipo de origen del valor
        /// </summary>
        public MappingSourceType SourceType { get; set; } = MappingSourceType.Column;

        /// <summary>
        /// Nombre de la columna origen (cuando SourceType == Column)
        /// </summary>
        public string? SourceColumn { get; set; }

        /// <summary>
        /// Valor fijo (cuando SourceType == FixedValue)
        /// </summary>
        public string? FixedValue { get; set; }

        /// <summary>
        /// Variable del sistema (cuando SourceType == Variable)
        /// </summary>
        public MigrationVariable? Variable { get; set; }

        /// <summary>
        /// Expresión SQL personalizada (cuando SourceType == Expression)
        /// </summary>
        public string? Expression { get; set; }

        /// <summary>
        /// Función SQL a aplicar (cuando SourceType == SqlFunction)
        /// Ej: GETDATE()
        /// </summary>
        public string? SqlFunction { get; set; }

        /// <summary>
        /// Transformación a aplicar al valor
        /// </summary>
        public TransformationType Transformation { get; set; } = TransformationType.None;

        /// <summary>
        /// Parámetro para la transformación (ej: Default|valor, Format|formato)
        /// </summary>
        public string? TransformationParameter { get; set; }

        /// <summary>
        /// Transformación personalizada en SQL puro (cuando Transformation == CustomSql)
        /// </summary>
        public string? CustomTransformation { get; set; }

        /// <summary>
        /// Configuración del LookUp (cuando SourceType == LookUp)
        /// </summary>
        public LookupConfigDTO? LookupConfig { get; set; }

        /// <summary>
        /// Configuración de Subquery en Origen (para campos sintéticos como IdPais, IdProvincia, etc.)
        /// Cuando está configurado, genera: (SELECT Campo FROM Tabla WHERE Match = src.ColumnaOrigen)
        /// </summary>
        public SourceSubqueryConfigDTO? SourceSubqueryConfig { get; set; }

        /// <summary>
        /// Orden de aparición en el script (se pobla automáticamente desde ColumnMappings)
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Habilitado o no
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Configuración de cálculo de precios (solo para tablas de precios LisPrecios*)
        /// </summary>
        public PriceCalculationConfigDTO? PriceCalculation { get; set; }

        /// <summary>
        /// Configuración de campo calculado CABYS (cuando SourceType == ComputedCabys)
        /// </summary>
        public CabysComputedConfigDTO? CabysComputedConfig { get; set; }

        /// <summary>
        /// Configuración de tipo de identificación (cuando SourceType == ComputedIdentificationType)
        /// </summary>
        public IdentificationTypeConfigDTO? IdentificationTypeConfig { get; set; }

        /// <summary>
        /// Configuración de tarifa de impuesto (cuando SourceType == ComputedTarifaImpuesto)
        /// </summary>
        public TarifaImpuestoConfigDTO? TarifaImpuestoConfig { get; set; }

        /// <summary>
        /// Configuración de precio calculado con impuesto (cuando SourceType == CalculatedPriceWithTax)
        /// </summary>
        public CalculatedPriceWithTaxConfigDTO? CalculatedPriceWithTaxConfig { get; set; }
    }

    /// <summary>
    /// Configuración para campos calculados CABYS. Analiza el primer carácter del código CABYS.
    /// </summary>
    public class CabysComputedConfigDTO
    {
        /// <summary>
        /// Tipo de valor calculado
        /// </summary>
        public CabysComputedType ComputedType { get; set; } = CabysComputedType.IdTipoProducto;

        /// <summary>
        /// Columna origen con el código CABYS
        /// </summary>
        public string CabysColumn { get; set; } = string.Empty;
    }

    /// <summary>
    /// Configuración para cálculos de precios en tablas LisPrecios*
    /// </summary>
    public class PriceCalculationConfigDTO
    {
        /// <summary>
        /// Si el cálculo de precios está habilitado para esta tabla
        /// </summary>
        public bool IsEnabled { get; set; } = false;

        /// <summary>
        /// Modo de cálculo (PrecioConImpuesto o UtilidadPorcentaje)
        /// </summary>
        public PriceCalculationMode CalculationMode { get; set; } = PriceCalculationMode.None;

        /// <summary>
        /// Columna origen que contiene el código CABYS (necesario para determinar la tarifa de IVA)
        /// </summary>
        public string? CabysColumn { get; set; }

        /// <summary>
        /// Origen del porcentaje de IVA
        /// </summary>
        public IvaPercentageSource IvaSource { get; set; } = IvaPercentageSource.FixedPercentage;

        /// <summary>
        /// Porcentaje de IVA fijo (cuando IvaSource == FixedPercentage)
        /// </summary>
        public decimal FixedIvaPercentage { get; set; } = 13m;
    }

    /// <summary>
    /// Configuración de un LookUp hacia una tabla del destino.
    /// </summary>
    public class LookupConfigDTO
    {
        /// <summary>
        /// Tabla donde se busca el valor
        /// </summary>
        public string LookupTable { get; set; } = string.Empty;

        /// <summary>
        /// Columna que se devuelve
        /// </summary>
        public string ReturnColumn { get; set; } = string.Empty;

        /// <summary>
        /// Columna contra la que se compara
        /// </summary>
        public string MatchColumn { get; set; } = string.Empty;

        /// <summary>
        /// Columna origen con el valor a comparar
        /// </summary>
        public string SourceValueColumn { get; set; } = string.Empty;

        /// <summary>
        /// Filtros adicionales
        /// </summary>
        public string? AdditionalFilters { get; set; }

        /// <summary>
        /// Si se usa una subquery en el origen
        /// </summary>
        public bool UseSourceSubquery { get; set; }

        /// <summary>
        /// Used only when UseSourceSubquery is true: the value of SourceForeignKeyColumn is matched
        /// against SourceSubqueryMatchColumn in SourceSubqueryTable and SourceSubqueryReturnColumn
        /// is returned.
        /// </summary>
        public string? SourceSubqueryTable { get; set; }
        public string? SourceSubqueryReturnColumn { get; set; }
        public string? SourceSubqueryMatchColumn { get; set; }
        public string? SourceForeignKeyColumn { get; set; }

        /// <summary>
        /// Si se usan JOINs
        /// </summary>
        public bool UseJoins { get; set; }

        /// <summary>
        /// Used only when UseJoins is true.
        /// </summary>
        public string? JoinExpression { get; set; }

        /// <summary>
        /// Si se usa una query personalizada
        /// </summary>
        public bool UseCustomQuery { get; set; }

        /// <summary>
        /// Used only when UseCustomQuery is true, in place of the table and column settings above.
        /// </summary>
        public string? CustomDestinationQuery { get; set; }
        public string? CustomSourceExpression { get; set; }
    }

    /// <summary>
    /// Configuración de una subquery sobre la fuente.
    /// </summary>
    public class SourceSubqueryConfigDTO
    {
        /// <summary>
        /// Tabla de la subquery
        /// </summary>
        public string SubqueryTable { get; set; } = string.Empty;

        /// <summary>
        /// Alias de la subquery
        /// </summary>
        public string SubqueryAlias { get; set; } = "sq";

        /// <summary>
        /// Columna que se devuelve
        /// </summary>
        public string ReturnColumn { get; set; } = string.Empty;

        /// <summary>
        /// Columna de la subquery contra la que se compara
        /// </summary>
        public string MatchColumn { get; set; } = string.Empty;

        /// <summary>
        /// Columna origen con el valor a comparar
        /// </summary>
        public string SourceMatchColumn { get; set; } = string.Empty;

        /// <summary>
        /// Filtros adicionales
        /// </summary>
        public string? AdditionalFilters { get; set; }

        /// <summary>
        /// Valor por defecto
        /// </summary>
        public string? DefaultValue { get; set; }
    }

    /// <summary>
    /// Configuración para campos calculados de tipo de identificación según longitud.
    /// </summary>
    public class IdentificationTypeConfigDTO
    {
        /// <summary>
        /// Column whose value length determines the identification type; DefaultType "01" is used
        /// when no rule applies.
        /// </summary>
        public string IdentificationColumn { get; set; } = string.Empty;
        public string DefaultType { get; set; } = "01";
    }

    /// <summary>
    /// Configuración para campos calculados de tarifa de impuesto según código CABYS.
    /// </summary>
    public class TarifaImpuestoConfigDTO
    {
        /// <summary>
        /// DefaultTarifa "08" is used when the CABYS code yields no tariff, matching
        /// MigrationVariablesDTO.DefaultIdTarifaImpuesto.
        /// </summary>
        public string TarifaColumn { get; set; } = string.Empty;
        public string DefaultTarifa { get; set; } = "08";
    }

    /// <summary>
    /// Configuración para precio calculado con impuesto incluido.
    /// Formula: Precio * (1 + TarifaImpuesto / 100)
    /// </summary>
    public class CalculatedPriceWithTaxConfigDTO
    {
        /// <summary>
        /// Example with DecimalPlaces 2: price 100 and tax rate 13 give 100 * 1.13 = 113.00.
        /// </summary>
        public string PriceColumn { get; set; } = string.Empty;
        public string TaxRateColumn { get; set; } = string.Empty;
        public int DecimalPlaces { get; set; } = 2;
    }
}
