using ERP_Frontend.Shared.UI.Interfaces;

namespace ERP_Frontend.Shared.Utilities;

/// <summary>
/// Validador reutilizable de existencia para líneas de venta y traslado.
/// Lógica unificada: un solo archivo para Servicios + Platform.UI + Platform.WebApp.
/// </summary>
public static class ExistenciaValidator
{
    #region Tipos de Resultado

    /// <summary>
    /// The quantities are filled in only when validation fails; a valid result leaves them at 0.
    /// </summary>
    public record ExistenciaValidationResult(
        bool EsValido,
        string? MensajeError = null,
        decimal ExistenciaDisponible = 0,
        decimal CantidadEnOtrasLineas = 0,
        decimal CantidadMaximaDisponible = 0
    );

    #endregion

    #region Constantes

    private const int TIPO_PRODUCTO_SERVICIO = 1;

    #endregion

    #region Método Unificado de Validación

    /// <summary>
    /// Validación completa de existencia para una línea de documento.
    /// Orden de validación:
    /// 1. Producto Id=0 (línea en blanco) → exento
    /// 2. Tipo Servicio (IdTipoProducto=1) → exento
    /// 3. PermiteExistenciaNegativa → exento
    /// 4. Sin dato de existencia (null) → exento
    /// 5. Validar: cantidadEnOtrasLineas + cantidadNueva ≤ ExistenciaDisponible
    ///
    /// Usa IDetalleDocumento para ser reutilizable en ventas, traslados y cualquier documento.
    /// </summary>
    public static ExistenciaValidationResult Validar(
        IDetalleDocumento linea,
        decimal cantidadNueva,
        IEnumerable<IDetalleDocumento> todasLasLineas)
    {
        // 1. Producto en blanco (línea vacía)
        if (linea.IdProducto == null || linea.IdProducto <= 0)
            return new ExistenciaValidationResult(true);

        // 2. Servicios (TipoProducto=1) son inventario infinito
        if (linea.IdTipoProductoValidacion == TIPO_PRODUCTO_SERVICIO)
            return new ExistenciaValidationResult(true);

        // 3. Existencia negativa permitida
        if (linea.PermiteExistenciaNegativaValidacion == true)
            return new ExistenciaValidationResult(true);

        // 4. Sin dato de existencia → no validar
        if (!linea.ExistenciaDisponible.HasValue)
            return new ExistenciaValidationResult(true);

        // Every exemption above returns early, so from here on the line has a real product with
        // tracked stock.
        var existencia = linea.ExistenciaDisponible.Value;

        // 5. Calcular cantidad total en todas las líneas con el mismo producto
        //    Excluye la línea actual para evitar doble conteo
        var cantidadEnOtrasLineas = todasLasLineas
            .Where(l => l.IdProducto == linea.IdProducto &&
                       !ReferenceEquals(l, linea) &&
                       l.validLine)
            .Sum(l => l.Cantidad);

        // The new quantity replaces this line's current amount; for example, with stock 10, other
        // lines holding 6 and a new amount of 5, the total is 11, which fails.
        var cantidadTotal = cantidadEnOtrasLineas + cantidadNueva;

        if (cantidadTotal > existencia)
        {
            // This is clamped at 0 because other lines can already exceed the stock; for example,
            // stock 10 with 12 elsewhere gives 0, not -2.
            var cantidadMaximaParaEstaLinea = Math.Max(0, existencia - cantidadEnOtrasLineas);

            // The breakdown of other lines is shown only when the same product appears on more
            // than one line.
            var mensaje = cantidadEnOtrasLineas > 0
                ? $"La cantidad total ({FormatearCantidad(cantidadTotal)}) excede la existencia ({FormatearCantidad(existencia)}). " +
                  $"Otras líneas tienen {FormatearCantidad(cantidadEnOtrasLineas)}. " +
                  $"Máximo para esta línea: {FormatearCantidad(cantidadMaximaParaEstaLinea)}"
                : $"La cantidad ({FormatearCantidad(cantidadNueva)}) excede la existencia disponible ({FormatearCantidad(existencia)})";

            return new ExistenciaValidationResult(
                EsValido: false,
                MensajeError: mensaje,
                ExistenciaDisponible: existencia,
                CantidadEnOtrasLineas: cantidadEnOtrasLineas,
                CantidadMaximaDisponible: cantidadMaximaParaEstaLinea
            );
        }

        return new ExistenciaValidationResult(true);
    }

    #endregion

    #region Método Auxiliar

    private static string FormatearCantidad(decimal cantidad)
    {
        // Whole numbers print without decimals, while fractions print with two, so 5 shows as "5"
        // and 2.5 as "2.50".
        return cantidad % 1 == 0
            ? $"{cantidad:N0}"
            : $"{cantidad:N2}";
    }

    #endregion
}
