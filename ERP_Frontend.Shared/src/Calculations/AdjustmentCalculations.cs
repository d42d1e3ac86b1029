namespace ERP_Frontend.Shared.Calculations
{
    public class AdjustmentCalculations
    {
        /// <summary>
        /// Line total, for example 3 units at 2.50 gives 7.50.
        /// </summary>
        public static decimal MontoTotalLinea(decimal unidades, decimal costo)
        {
            return unidades * costo;
        }

        public static decimal TotalImpuesto(decimal unidades, decimal impuestoUnitario)
        {
            // A zero or negative unit tax yields no tax at all, including when units are negative.
            if (impuestoUnitario <= 0m)
                return 0m;

            return unidades * impuestoUnitario;
        }
    }
}
