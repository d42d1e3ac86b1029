namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Proyecto de migración completo (serializable a .erpmap)
    /// </summary>
    public class MigrationProjectDTO
    {
        /// <summary>
        /// Identificador único del proyecto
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
        /// Cédula/RUC del cliente
        /// </summary>
        public string? ClientIdentification { get; set; }

        /// <summary>
        /// Tipo de base de datos fuente
        /// </summary>
        public SourceDatabaseType SourceDbType { get; set; } = SourceDatabaseType.MySQL;

        /// <summary>
        /// Esquema/base de datos fuente
        /// </summary>
        public string SourceSchema { get; set; } = string.Empty;

        /// <summary>
        /// Datos obtenidos del parseo
        /// </summary>
        public List<ParsedTableDTO> ParsedTables { get; set; } = new();

        /// <summary>
        /// Mapeos configurados
        /// </summary>
        public List<TableMappingDTO> Mappings { get; set; } = new();

        /// <summary>
        /// Variables del sistema
        /// </summary>
        public MigrationVariablesDTO Variables { get; set; } = new();

        /// <summary>
        /// Opciones de generación de script
        /// </summary>
        public ScriptGenerationOptionsDTO GenerationOptions { get; set; } = new();

        /// <summary>
        /// Fecha de creación
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Fecha de última modificación
        /// </summary>
        public DateTime ModifiedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Versión del formato (para compatibilidad futura)
        /// </summary>
        public int FormatVersion { get; set; } = 1;

        /// <summary>
        /// Notas del proyecto
        /// </summary>
        public string? Notes { get; set; }
    }

    /// <summary>
    /// Opciones para generación de script
    /// </summary>
    public class ScriptGenerationOptionsDTO
    {
        /// <summary>
        /// Incluir comentarios en el script
        /// </summary>
        public bool IncludeComments { get; set; } = true;

        /// <summary>
        /// Usar transacciones
        /// </summary>
        public bool UseTransactions { get; set; } = true;

        /// <summary>
        /// Generar para ejecutar en SQL Server fuente (OPENROWSET) o post-migración (Middle DB)
        /// </summary>
        public bool GenerateForSourceExecution { get; set; } = true;

        /// <summary>
        /// Incluir declaración de variables
        /// </summary>
        public bool IncludeVariableDeclarations { get; set; } = true;

        /// <summary>
        /// Incluir IDENTITY_INSERT ON/OFF
        /// </summary>
        public bool HandleIdentityInsert { get; set; } = false;

        /// <summary>
        /// Separador entre bloques de código (GO o punto y coma)
        /// </summary>
        public string BatchSeparator { get; set; } = "GO";

        /// <summary>
        /// Incluir conteo de registros (@@ROWCOUNT) al final de cada bloque
        /// </summary>
        public bool IncludeRowCounts { get; set; } = true;
    }

    /// <summary>
    /// Variables del sistema para migración
    /// </summary>
    public class MigrationVariablesDTO
    {
        /// <summary>
        /// Defaults to user 1 for the audit columns of migrated rows.
        /// </summary>
        public int IdUsuario { get; set; } = 1;

        /// <summary>
        /// IdContribuyente destino
        /// </summary>
        public int IdContribuyente { get; set; }

        /// <summary>
        /// Nombre del contribuyente destino (para el proyecto)
        /// </summary>
        public string? NombreContribuyente { get; set; }

        /// <summary>
        /// IdSucursal destino. Null = se omite la condición WHERE 1=2
        /// </summary>
        public string? IdSucursal { get; set; }

        /// <summary>
        /// Nombre de la sucursal destino (para el proyecto)
        /// </summary>
        public string? NombreSucursal { get; set; }

        // === Valores por defecto (WHERE 1=2) ===
        public string DefaultIdMoneda { get; set; } = "CRC";
        /// <summary>
        /// Default values used in the generated script when the source gives no value for these
        /// columns.
        /// </summary>
        public string DefaultUnidadMedida { get; set; } = "Unid";
        public string DefaultIdTipoCodigoProducto { get; set; } = "04";
        public string DefaultIdTipoImpuesto { get; set; } = "01";
        public string DefaultIdTarifaImpuesto { get; set; } = "08";
        /// <summary>
        /// DefaultFactorIVA must stay in step with DefaultMontoImpuesto: 13 percent gives a factor
        /// of 1.13.
        /// </summary>
        public decimal DefaultFactorIVA { get; set; } = 1.13m;
        public decimal DefaultMontoImpuesto { get; set; } = 13;
        /// <summary>
        /// DefaultIdPais, province, canton and district default to 506 and 1, 1, 1 when the source
        /// has no address data.
        /// </summary>
        public string DefaultIdPais { get; set; } = "506";
        public int DefaultIdProvincia { get; set; } = 1;
        public int DefaultIdCanton { get; set; } = 1;
        public int DefaultIdDistrito { get; set; } = 1;
        /// <summary>
        /// "02" here differs from IdentificationTypeConfigDTO.DefaultType, which defaults to "01".
        /// </summary>
        public string DefaultIdentificacionTipo { get; set; } = "02";
    }
}
