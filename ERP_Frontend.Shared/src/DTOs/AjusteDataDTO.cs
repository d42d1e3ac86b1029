namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Document kind of an inventory adjustment, stored as a byte.
    /// </summary>
    public static class AjusteTipoDocumento
    {
        public const byte Ajuste = 1;
        public const byte TomaFisica = 2;
    }

    /// <summary>
    /// Lifecycle of an adjustment, from draft to applied.
    /// </summary>
    public static class AjusteEstado
    {
        public const byte Borrador = 1;
        public const byte Aplicado = 2;
    }

    /// <summary>
    /// Direction of an adjustment line. These are ints, unlike the byte constants above.
    /// </summary>
    public static class TipoAjusteConstantes
    {

        public const int Entrada = 1;
        public const int Salida = 2;
    }
}
