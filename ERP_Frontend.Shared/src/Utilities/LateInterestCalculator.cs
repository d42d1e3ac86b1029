namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Interest accrues on a 30-day month from a monthly percentage rate.
    /// </summary>
    public static class LateInterestCalculator
    {
        /// <summary>
        /// Calcula el interés por mora basado en el monto, tasa de interés y días de atraso sobre ese monto.
        /// </summary>
        /// <param name="amount">Monto base sobre el cual se calcula el interés</param>
        /// <param name="interestRate">Tasa de interés mensual (porcentaje, ej: 2.5 para 2.5%)</param>
        /// <param name="daysPastDue">Días de atraso sobre el monto</param>
        /// <returns>Monto del interés por mora</returns>
        public static decimal CalculateLateInterest(decimal amount, decimal interestRate, decimal daysPastDue)
        {
            // Si no hay días de atraso, no hay interés
            if (daysPastDue <= 0)
            {
                // Zero or negative days mean the amount is not overdue, so no interest is charged.
                return 0;
            }

            // Si la tasa es 0 o negativa, no hay interés
            if (interestRate <= 0)
            {
                return 0;
            }

            // Si no hay monto, no hay interés
            if (amount <= 0)
            {
                return 0;
            }

            // Calcular interés por mora basado en monto, tasa y días de atraso
            decimal lateInterest = (amount / 100) * interestRate / 30 * daysPastDue;

            return lateInterest;
        }

        /// <summary>
        /// Calcula el interés por mora basado en un monto y una fecha de vencimiento
        /// Calcula la cantidad de días de atraso sobre el monto desde la fecha de vencimiento hasta hoy
        /// </summary>
        /// <param name="amount">Monto base sobre el cual se calcula</param>
        /// <param name="interestRate">Tasa de interés mensual (porcentaje)</param>
        /// <param name="dueDate">Fecha de vencimiento del monto</param>
        /// <returns>Monto del interés por mora</returns>
        public static decimal CalculateLateInterest(decimal amount, decimal interestRate, DateTime dueDate)
        {
            // This counts whole elapsed days from the local current time, and the time of day of
            // dueDate can shorten it by one day.
            int daysPastDue = (DateTime.Now - dueDate).Days;

            return CalculateLateInterest(amount, interestRate, daysPastDue);
        }

        /// <summary>
        /// Calcula el interés por mora basado en un monto y una fecha de vencimiento (DateOnly)
        /// Calcula la cantidad de días de atraso sobre el monto desde la fecha de vencimiento hasta hoy
        /// </summary>
        /// <param name="amount">Monto base sobre el cual se calcula</param>
        /// <param name="interestRate">Tasa de interés mensual (porcentaje)</param>
        /// <param name="dueDate">Fecha de vencimiento del monto</param>
        /// <returns>Monto del interés por mora</returns>
        public static decimal CalculateLateInterest(decimal amount, decimal interestRate, DateOnly dueDate)
        {
            var today = DateOnly.FromDateTime(DateTime.Now);
            
            // Uses calendar day numbers, so the time of day plays no part in the count.
            decimal daysPastDue = (today.DayNumber - dueDate.DayNumber);
            
            // Clamping at 0 keeps a future due date from producing negative days.
            daysPastDue = Math.Max(0, daysPastDue);

            return CalculateLateInterest(amount, interestRate, daysPastDue);
        }

        /// <summary>
        /// Calcula el interés por mora basado en un monto, fecha de vencimiento Y los días ya pagados
        /// Calcula solo los días pendientes (DíasPasados - DíasPagados) para generar interés sobre la parte no pagada
        /// </summary>
        /// <param name="amount">Monto base sobre el cual se calcula</param>
        /// <param name="interestRate">Tasa de interés mensual (porcentaje)</param>
        /// <param name="dueDate">Fecha de vencimiento del monto</param>
        /// <param name="paidInterestDays">Cantidad de días de interés ya pagados</param>
        /// <returns>Monto del interés por mora</returns>
        public static decimal CalculateLateInterest(decimal amount, decimal interestRate, DateOnly dueDate, decimal paidInterestDays)
        {
            var today = DateOnly.FromDateTime(DateTime.Now);
            
            // Calcular días pasados desde la fecha de vencimiento
            decimal daysPastDue = (today.DayNumber - dueDate.DayNumber) - paidInterestDays;
            
            daysPastDue = Math.Max(0, daysPastDue);

            return CalculateLateInterest(amount, interestRate, daysPastDue);
        }

        /// <summary>
        /// Calcula la cantidad de días ya pagados basado en el interés pagado
        /// Fórmula: DíasPagados = InterésPagado / MontoPorDía
        /// </summary>
        /// <param name="amount">Monto base sobre el cual se calcula</param>
        /// <param name="interestRate">Tasa de interés mensual (porcentaje)</param>
        /// <param name="paidInterest">Monto de interés pagado</param>
        /// <returns>Cantidad de días ya pagados</returns>
        public static decimal CalculatePaidDays(decimal amount, decimal interestRate, decimal paidInterest)
        {
            if (amount <= 0 || interestRate <= 0 || paidInterest <= 0)
            {
                return 0;
            }

            // Monto de interés diario
            decimal dailyInterestAmount = (amount * interestRate / 100) / 30;
            
            if (dailyInterestAmount <= 0)
                return 0;
            
            // Calcular días pagados
            decimal paidDays = paidInterest / dailyInterestAmount;
            
            // The result can be fractional, and passing it back into the day-based overload keeps
            // partial days.
            return Math.Max(0, paidDays);
        }
    }
}
