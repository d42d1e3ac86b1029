using System;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.Attributes
{
    /// <summary>
    /// Valida longitud mínima y máxima, pero permite null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class OptionalStringWithLengthAttribute : ValidationAttribute
    {
        private readonly int _minLength;
        private readonly int _maxLength;

        /// <summary>
        /// The bounds are inclusive: with 2 and 5, a string of length 2 or 5 passes and a string of
        /// length 6 fails.
        /// </summary>
        public OptionalStringWithLengthAttribute(int minLength, int maxLength)
        {
            _minLength = minLength;
            _maxLength = maxLength;
        }

        public override bool IsValid(object value)
        {
            // A null value is not a string, so it skips this block and is accepted below.
            if (value is string str)
            {
                // Si es vacío, lo consideramos válido porque NO es obligatorio
                if (string.IsNullOrEmpty(str))
                {
                    return true;
                }

                // Si tiene algo, valida solo si cumple el tamaño mínimo y máximo
                if (str.Length < _minLength || str.Length > _maxLength)
                {
                    return false;
                }
            }

            // En cualquier otro caso, como cuando no es un string, lo consideramos válido
            return true;
        }

        /// <summary>
        /// The message lists only the bounds and ignores the field name.
        /// </summary>
        public override string FormatErrorMessage(string name)
        {
            return $"Debe contener entre {_minLength} y {_maxLength} caracteres.";
        }
    }
}
