using System;
using ERP_Frontend.Shared.DTOs.Hacienda;

namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Database engines a migration can read from.
    /// </summary>
    public enum SourceDatabaseType
    {
        MySQL,
        SQLServer
    }

    public enum SourceDataType
    {
        Table,
        CustomQuery
    }

    public enum RelatedSourceType
    {
        ParentColumns,
        CustomQuery
    }

    public enum LookupResolutionMode
    {
        GenerateSubqueries,
        ResolveAtGeneration
    }

    /// <summary>
    /// None leaves prices as read. The other two values derive one price from the other using the
    /// tax rate.
    /// </summary>
    public enum PriceCalculationMode
    {
        None,
        CalculatePriceFromPriceWithTax,
        CalculatePriceWithTaxFromPrice
    }

    public enum IvaPercentageSource
    {
        FixedPercentage,
        FromCabysColumn
    }

    public enum TargetTableType
    {
        ProductoDepartamento,
        ProductoLinea,
        ProductoLocalizacion,
        Proveedor,
        ProveedorTelefono,
        ProveedorCuentaBancaria,
        ProveedorBalance,
        ProveedorCXP,
        Producto,
        ProductoPrecio,
        ProductoImpuesto,
        Receptor,
        ReceptorCXC,
        ReceptorBalance
    }

    /// <summary>
    /// Where a target column gets its value. Column reads the source, Fixed uses a constant, and
    /// Variable resolves through MigrationVariableResolver.
    /// </summary>
    public enum MappingSourceType
    {
        Column,
        Fixed,
        Variable,
        Expression,
        SourceSubquery,
        Lookup,
        AutoIncrement,
        SqlFunction,
        LastInsertedId,
        ComputedFromCabys,
        DeducedIdentificationType,
        DeducedTarifaImpuesto,
        CalculatedPriceWithTax
    }

    /// <summary>
    /// Values supplied by the session or by defaults rather than by the source data.
    /// </summary>
    public enum MigrationVariable
    {
        IdContribuyente,
        IdSucursal,
        IdUsuario,
        DefaultIdMoneda,
        DefaultUnidadMedida,
        DefaultIdTipoImpuesto,
        DefaultIdTarifaImpuesto
    }

    /// <summary>
    /// Each value maps to the SQL expression noted beside it. TruncateLeft depends on the mapping's
    /// MaxLength.
    /// </summary>
    public enum TransformationType
    {
        None,
        Trim,           // Both sides
        TrimLeft,       // LTRIM
        TrimRight,      // RTRIM
        Upper,          // UPPER
        Lower,          // LOWER
        TrimAndUpper,   // TRIM + UPPER
        TrimAndLower,   // TRIM + LOWER
        EscapeQuotes,   // Replace ' with ''
        DateFormatISO,  // Format date as 'YYYY-MM-DD'
        TruncateLeft,   // Truncate from left (SUBSTRING/RIGHT) - uses MaxLength from mapping
        Coalesce,       // COALESCE(column, DefaultValue)
        Custom          // Custom SQL expression
    }

    public enum ExcelImportFileType
    {
        Excel,
        Csv
    }

    public enum InferredDataType
    {
        String,
        Integer,
        Decimal,
        Date,
        Boolean
    }

    /// <summary>
    /// Turns a migration variable into a numeric value for generated SQL.
    /// </summary>
    public class MigrationVariableResolver
    {
        /// <summary>
        /// Every result is a decimal, so string defaults must parse as numbers. A non-numeric value
        /// throws FormatException. A variable with no case returns 0.
        /// </summary>
        public static decimal GetVariableValue(
            MigrationVariable variable,
            int idContribuyente,
            string? idSucursal,
            int idUsuario,
            decimal? defaultIdMoneda = null,
            string? defaultUnidadMedida = null,
            string? defaultIdTipoImpuesto = null,
            string? defaultIdTarifaImpuesto = null)
        {
            // When no default is passed, the fallbacks are branch 001, 34, 2, 1 and 1. IdSucursal is
            // parsed with int.Parse, so a non-numeric branch value throws.
            return variable switch
            {
                MigrationVariable.IdContribuyente => idContribuyente,
                MigrationVariable.IdSucursal => int.Parse(idSucursal ?? "001"),
                MigrationVariable.IdUsuario => idUsuario,
                MigrationVariable.DefaultIdMoneda => defaultIdMoneda ?? 34,
                MigrationVariable.DefaultUnidadMedida => decimal.Parse(defaultUnidadMedida ?? "2"),
                MigrationVariable.DefaultIdTipoImpuesto => decimal.Parse(defaultIdTipoImpuesto ?? "1"),
                MigrationVariable.DefaultIdTarifaImpuesto => decimal.Parse(defaultIdTarifaImpuesto ?? "1"),
                _ => 0
            };
        }
    }

    public enum CabysComputedType
    {
        IdTipoProducto
    }

    /// <summary>
    /// Product expiration options used during migration. The other fields only apply when
    /// ProductLockingType is 2.
    /// </summary>
    public class ProductExpirationSettingsDTO
    {
        /// <summary>
        /// User's selected option: 1 = Use Today, 2 = Use default expiration date
        /// </summary>
        public byte ProductLockingType { get; set; } = 1;

        /// <summary>
        /// Used when ProductLockingType = 2
        /// Number of days until expiration from creation date
        /// </summary>
        public short DefaultDaysUntilExpiration { get; set; } = 0;

        /// <summary>
        /// Used when ProductLockingType = 2
        /// Alert X days before expiration
        /// Only saved if shorter than current ProductExpirationAlertas value
        /// </summary>
        public short? DaysBeforeExpirationAlert { get; set; }

        /// <summary>
        /// Hours field for expiration alerts
        /// </summary>
        public short? DaysBeforeExpirationHoursAlert { get; set; }
    }

    /// <summary>
    /// When CategorizationType is 1, DefaultIdDepartamento is used. When it is 2, CabysMappingCsv
    /// is used.
    /// </summary>
    public class CategorizationSettingsDTO
    {
        /// <summary>
        /// User's selected option: 1 = Use default department, 2 = Use CABYS mapping
        /// </summary>
        public byte CategorizationType { get; set; } = 1;

        /// <summary>
        /// Used when CategorizationType = 2
        /// 10-column CSV with code mappings (x1ESPECIAL through x10ESPECIAL)
        /// </summary>
        public string? CabysMappingCsv { get; set; }

        /// <summary>
        /// Used when CategorizationType = 1
        /// Default department ID to use for all products
        /// </summary>
        public int? DefaultIdDepartamento { get; set; }
    }

    /// <summary>
    /// The import type chooses which of the fields below matter: 1 uses DefaultIdLocalizacion and 4
    /// uses CabysMappingCsv.
    /// </summary>
    public class LocationSettingsDTO
    {
        /// <summary>
        /// User's selected option: 1 = No product location, 2 = Import products without location,
        /// 3 = Import all products (with/without location), 4 = CABYS automatic location
        /// </summary>
        public byte LocationImportType { get; set; } = 1;

        /// <summary>
        /// Used when LocationImportType = 4
        /// 10-column CSV for department to location mapping
        /// </summary>
        public string? CabysMappingCsv { get; set; }

        /// <summary>
        /// Default location when import type is 1 (no products use location)
        /// </summary>
        public int? DefaultIdLocalizacion { get; set; }
    }
}
