using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace ERP_Frontend.Shared.DataAnnotations
{
    /// <summary>
    /// Marks a property as required only while another property of the same object holds one of the
    /// listed values.
    /// </summary>
    public class RequiredIfAttribute : RequiredAttribute
    {
        public string? _dependentProperty { get; set; }
        public object?[]? _targetValues { get; set; }
        private RequiredAttribute _innerAttribute = new();
        /// <summary>
        /// A single value is wrapped in a one-element array, so both constructors share the same
        /// matching path.
        /// </summary>
        public RequiredIfAttribute(string dependentProperty,  object requiredValue)
        {
            _dependentProperty = dependentProperty;
            _targetValues =  new[] { requiredValue };
        }

        public RequiredIfAttribute(string dependentProperty,  params object[] requiredValues)
        {
            _dependentProperty = dependentProperty;
            _targetValues = requiredValues;
        }

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // The dependent property is looked up by name on the runtime type of the object being
            // validated.
            var field = validationContext.ObjectType.GetProperty(_dependentProperty);
            if (field != null)
            {
                var dependentValue = field.GetValue(validationContext.ObjectInstance, null);

                // A null dependent value is compared as an empty string, so listing "" as a target
                // value also matches null.
                if(!(dependentValue != null || _targetValues != null) || _targetValues.Contains(dependentValue ?? ""))
                {
                    if (!_innerAttribute.IsValid(value))
                    {
                        string name = validationContext.DisplayName;
                        string message = ErrorMessage;

                        if (string.IsNullOrEmpty(message))
                            message = $"{name} es requerido.";

                        // The member name is attached so the message binds to this field rather
                        // than to the whole form.
                        return new ValidationResult(message, new[] { validationContext.MemberName });
                    }
                }

                return ValidationResult.Success;
            }
            else
            {
                // An unknown dependent property name fails validation instead of being silently
                // skipped.
                return new ValidationResult(FormatErrorMessage(_dependentProperty));
            }
        }
    }
}
