namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// DTO Unificado para la vista de LISTADO (Consultar Descuentos).
    /// </summary>
    public class DescuentoListViewDTO
    {
        // --- Datos para la fila y selección (basado en DescuentoDepartamentoDTO) ---
        public long IdDescuento { get; set; }
        /// <summary>
        /// Activo is non-nullable here, unlike in DescuentoDTO, so a null source must be mapped to
        /// a value.
        /// </summary>
        public decimal PorcentajeDescuento { get; set; }
        public DateOnly? FechaInicio { get; set; }
        public DateOnly? FechaFin { get; set; }
        public bool Activo { get; set; }

        // --- Datos para la cabecera (basado en DescuentoProductoDTO) ---
        public int? IdReceptor { get; set; }
        public string? NombreCliente { get; set; }

        // --- Datos para la descripción dinámica ---
        public string? IdOrigenDescuento { get; set; } // Necesario para saber qué tipo de descripción mostrar
        public long? IdProducto { get; set; }
        public string? CodigoProducto { get; set; }
        public string? NombreProducto { get; set; }
        public int? IdDepartamento { get; set; }
        public string? NombreDepartamento { get; set; }
        public int? IdLinea { get; set; }
        public string? NombreLinea { get; set; }

        // ¡LA CLAVE! La propiedad computada que une todo.
        public string Descripcion
        {
            get
            {
                // Picks the label from the origin code. A missing name falls back to the id, e.g.
                // "Producto #15". Any unknown code shows "N/A".
                return IdOrigenDescuento switch
                {
                    "01" => NombreProducto ?? $"Producto #{IdProducto}",
                    "02" => NombreLinea ?? $"Línea #{IdLinea}",
                    "03" => NombreDepartamento ?? $"Departamento #{IdDepartamento}",
                    "04" => "Todos los productos",
                    _ => "N/A"
                };
            }
        }

        /// <summary>
        /// Display text for the origin, filled separately from Descripcion.
        /// </summary>
        public string OrigenDescuento { get; set; } = string.Empty;
    }
}
