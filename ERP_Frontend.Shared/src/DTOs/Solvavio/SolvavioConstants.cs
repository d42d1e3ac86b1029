namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Constantes del sistema de canje de puntos Solvavio.
    /// </summary>
    public static class SolvavioConstants
    {
        /// <summary>
        /// Equivalencia en colones de cada punto Solvavio.
        /// 1 punto = ₡0.50
        /// </summary>
        public static readonly decimal ColonesPorPunto = 0.50m;
    }
}
