using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.Attributes
{
    /// <summary>
    /// Valida que una fecha esté dentro del rango SQL Server/ADO.NET [1753-01-01 .. 9999-12-31].
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class SqlDateRangeAttribute : ValidationAttribute
    {
        /// <summary>
        /// Lower bound of the SQL Server datetime type.
        /// </summary>
        private static readonly DateTime SqlMinDate = new DateTime(1753, 1, 1);
        /// <summary>
        /// The upper bound stops at 23:59:59, so a value with fractional seconds past it, such as
        /// DateTime.MaxValue, fails.
        /// </summary>
        private static readonly DateTime SqlMaxDate = new DateTime(9999, 12, 31, 23, 59, 59);

        public SqlDateRangeAttribute()
            : base("La fecha debe estar entre 01/01/1753 y 31/12/9999.")
        {
        }

        public override bool IsValid(object value)
        {
            if (value == null)
                return true; // para DateTime? permitimos null

            // A boxed DateTime? arrives either as a DateTime or as null, so nullable properties
            // are handled here.
            if (value is DateTime dt)
            {
                return dt >= SqlMinDate && dt <= SqlMaxDate;
            }

            return true; // otros tipos no DateTime no los validamos
        }

        public override string FormatErrorMessage(string name)
        {
            return $"La fecha de {name} no es válida. Debe estar entre 01/01/1753 y 31/12/9999.";
        }
    }
}
