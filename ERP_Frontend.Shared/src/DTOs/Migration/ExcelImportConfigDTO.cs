namespace ERP_Frontend.Shared.DTOs.Migration
{
    /// <summary>
    /// Configuración de un archivo de importación (Excel o CSV).
    /// </summary>
    public class ExcelImportConfigDTO
    {
        /// <summary>
        /// Tipo de archivo (Excel o CSV)
        /// </summary>
        public ExcelImportFileType FileType { get; set; } = ExcelImportFileType.Excel;

        /// <summary>
        /// Nombre original del archivo
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// Si el archivo tiene fila de encabezados
        /// </summary>
        public bool HasHeaders { get; set; } = true;

        /// <summary>
        /// Hojas disponibles (solo para Excel)
        /// </summary>
        public List<string> AvailableSheets { get; set; } = new();

        /// <summary>
        /// Hoja seleccionada (solo para Excel)
        /// </summary>
        public string? SheetName { get; set; }

        /// <summary>
        /// Separador de CSV (coma, punto y coma, tabulador)
        /// </summary>
        public char CsvSeparator { get; set; } = ',';

        /// <summary>
        /// Columnas detectadas del archivo
        /// </summary>
        public List<ExcelColumnDTO> Columns { get; set; } = new();

        /// <summary>
        /// Fila donde empiezan los datos (2 si tiene header)
        /// </summary>
        public int DataStartRow { get; set; } = 2;

        /// <summary>
        /// Total de filas de datos
        /// </summary>
        public int TotalDataRows { get; set; }

        /// <summary>
        /// Tamaño del archivo en bytes
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Preview de los primeros N registros parseados (diccionario columnName → valor string)
        /// </summary>
        public List<Dictionary<string, string>> PreviewData { get; set; } = new();
    }

    /// <summary>
    /// Representa una columna detectada en el archivo Excel.
    /// </summary>
    public class ExcelColumnDTO
    {
        /// <summary>
        /// Índice de la columna (0-based)
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Letra de columna Excel (A, B, C, ...)
        /// </summary>
        public string ExcelLetter { get; set; } = string.Empty;

        /// <summary>
        /// Nombre del header (o generado si no hay header)
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Tipo de dato inferido
        /// </summary>
        public InferredDataType InferredType { get; set; } = InferredDataType.String;

        /// <summary>
        /// Valores de ejemplo de las primeras filas
        /// </summary>
        public List<string> SampleValues { get; set; } = new();
    }
}
