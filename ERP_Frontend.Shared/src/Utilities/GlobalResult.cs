using System.Text.Json;

namespace ERP_Frontend.Shared.Utilities
{
    /// <summary>
    /// Clase base que contiene las propiedades comunes para todos los tipos de resultado (éxito, error, advertencia, etc.).
    /// </summary>
    public class GlobalResult
    {
        /// <summary>
        /// Indica el resultado de la ejecución (verdadero/falso).
        /// </summary>
        public bool Status { get; set; }
        
        /// <summary>
        /// Código de estado HTTP (200 OK, 205 Reset Content, 404 Not Found, 400 Bad Request, etc.).
        /// </summary>
        public int StatusCode { get; set; }
        
        /// <summary>
        /// Mensaje descriptivo del resultado de la operación.
        /// </summary>
        public string? Message { get; set; }
        
        /// <summary>
        /// Identificador único del resultado (útil para auditoría y rastreo).
        /// </summary>
        public string? Id { get; set; }
        
        /// <summary>
        /// Nivel de severidad del mensaje (Info, Success, Warning, Error) para mostrar en UI (Toast, Alert, etc.).
        /// </summary>
        public MessageSeverity Severity { get; set; }

        /// <summary>
        /// Serializes using the runtime type, so properties added by subclasses are included.
        /// </summary>
        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }
    }

    /// <summary>
    /// Resultado global que incluye un valor de tipo genérico T.
    /// Usado cuando la operación retorna datos además del resultado de estado.
    /// </summary>
    /// <typeparam name="T">Tipo del valor que retorna en caso de éxito.</typeparam>
    public class GlobalResult<T> : GlobalResult
    {
        /// <summary>
        /// Valor retornado por la operación (puede ser null si no hay datos).
        /// </summary>
        public T? Value { get; set; }
    }

    /// <summary>
    /// Resultado de validación que almacena advertencias de reglas de negocio no críticas.
    /// Estado: Status = false, Severity = Warning.
    /// </summary>
    public class ValidationResult : GlobalResult
    {

        /// <summary>
        /// Constructor que inicializa el resultado como una advertencia de validación.
        /// </summary>
        public ValidationResult()
        {
            // Validation results start out as failures with Warning severity; callers only add the
            // message and errors.
            Status = false;
            Severity = MessageSeverity.Warning;
        }

        /// <summary>
        /// Lista con detalles específicos de las advertencias de validación (campo, código, mensaje).
        /// </summary>
        public List<ValidationError>? Errors { get; set; }

        /// <summary>
        /// Serializes through the runtime type, so the Errors list appears in the JSON output.
        /// </summary>
        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }

    }

    /// <summary>
    /// Resultado de validación con valor genérico que almacena advertencias de reglas de negocio.
    /// Combina un valor T con detalles de validación.
    /// </summary>
    /// <typeparam name="T">Tipo del valor asociado a la validación (por ejemplo, el modelo que falí validar).</typeparam>
    public class ValidationResult<T> : GlobalResult<T>
    {
        /// <summary>
        /// Constructor que inicializa el resultado como una advertencia de validación.
        /// </summary>
        public ValidationResult()
        {
            // This mirrors the non-generic ValidationResult so both forms report the same status
            // and severity.
            Status = false;
            Severity = MessageSeverity.Warning;
        }

        /// <summary>
        /// Lista con detalles específicos de las advertencias de validación (campo, código, mensaje).
        /// </summary>
        public List<ValidationError>? Errors { get; set; }

    }

    /// <summary>
    /// Resultado que representa una advertencia de negocio (regla de negocio no crítica).
    /// Se usa para alertas no bloqueantes que no impiden el guardado.
    /// Estado: Status = false, Severity = Warning.
    /// </summary>
    public class WarningResult : GlobalResult
    {
        /// <summary>
        /// Constructor que inicializa el resultado como una advertencia con severidad Warning.
        /// </summary>
        public WarningResult()
        {
            // A warning still sets Status to false, so callers that check only Status treat it as
            // a failure.
            Severity = MessageSeverity.Warning;
            Status = false;
        }

        /// <summary>
        /// Constructor que inicializa el resultado con un mensaje de advertencia.
        /// </summary>
        /// <param name="message">Mensaje descriptivo de la advertencia. Se mostrará al usuario.</param>
        public WarningResult(string message)
        {
            // This sets the same state as the parameterless constructor, with the message added.
            Severity = MessageSeverity.Warning;
            Message = message;
            Status = false;
        }

        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }

    }

    /// <summary>
    /// Resultado que representa un error controlado (generado intencionalmente por la aplicación).
    /// Usado cuando se detecta una condición de error pero la ejecución puede continuar.
    /// Estado: Status = false, Severity = Error.
    /// </summary>
    public class ErrorResult : GlobalResult
    {
        /// <summary>
        /// Constructor que inicializa el resultado como error controlado por defecto.
        /// </summary>
        public ErrorResult()
        {
            // Error results always start as failures with Error severity.
            Status = false;
            Severity = MessageSeverity.Error;
        }

        /// <summary>
        /// Constructor que inicializa el resultado con un mensaje de error específico.
        /// </summary>
        /// <param name="message">Mensaje descriptivo del error controlado. Se mostrará al usuario.</param>
        public ErrorResult(string message)
        {
            Severity = MessageSeverity.Error;
            Message = message;
            Status = false;
        }

        public override string ToString()
        {
            // The explicit type argument serializes only the ErrorResult shape, so properties of
            // any subclass are left out.
            return JsonSerializer.Serialize<ErrorResult>(this);
        }

    }

    /// <summary>
    /// Resultado que representa una operación completada exitosamente sin valor de retorno.
    /// Usado cuando la operación fue exitosa pero no hay datos adicionales para retornar.
    /// Estado: Status = true.
    /// </summary>
    public class SuccessResult : GlobalResult
    {
        /// <summary>
        /// Constructor que inicializa el resultado como exitoso sin mensaje.
        /// </summary>
        public SuccessResult()
        {
            // Severity is left at the enum default, since only Status is set here.
            Status = true;
        }

        /// <summary>
        /// Constructor que inicializa el resultado como exitoso con un mensaje descriptivo.
        /// </summary>
        /// <param name="message">Mensaje descriptivo del éxito. Se mostrará al usuario.</param>
        public SuccessResult(string message)
        {
            Message = message;
            Status = true;
        }

        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }

    }

    /// <summary>
    /// Resultado que representa una operación exitosa y retorna datos del tipo genérico T.
    /// Combina el estado de éxito con un valor retornado de la operación.
    /// Estado: Status = true.
    /// </summary>
    /// <typeparam name="T">Tipo del valor que se retorna en caso de éxito (por ejemplo, un registro creado, un objeto obtenido, etc.).</typeparam>
    public class SuccessResult<T> : GlobalResult<T>
    {
        /// <summary>
        /// Constructor que inicializa el resultado como exitoso.
        /// El valor debe asignarse usando la propiedad Value.
        /// </summary>
        public SuccessResult()
        {
            // Value stays null until the caller assigns it.
            Status = true;
        }
    }

    /// <summary>
    /// Resultado de procesamiento que representa un proceso en ejecución.
    /// Se usa típicamente para operaciones en progreso o procesos en background.
    /// </summary>
    public class ProcessResult : GlobalResult
    {
        /// <summary>
        /// Status and Severity stay at their defaults, because no constructor sets them.
        /// </summary>
        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }
    }

    /// <summary>
    /// Resultado de error global que representa un fallo crítico o no controlado a nivel de aplicación.
    /// Usado típicamente en manejo de excepciones o errores fatales no previstos.
    /// Estado: Status = false.
    /// </summary>
    public class GlobalErrorResult : GlobalResult
    {
        /// <summary>
        /// Constructor que inicializa el resultado como un error global falso.
        /// </summary>
        public GlobalErrorResult()
        {
            // Severity is not set here, so it keeps the enum default.
            Status = false;
        }

        public override string ToString()
        {
            return JsonSerializer.Serialize(this);
        }

    }

    /// <summary>
    /// Resultado de error global que incluye un valor genérico T asociado al error.
    /// Combina un error global con información contextual (por ejemplo, el modelo, datos que causaron el error).
    /// </summary>
    /// <typeparam name="T">Tipo del valor asociado al error (por ejemplo, el registro, el objeto que causó el fallo).</typeparam>
    public class GlobalErrorResult<T> : GlobalResult<T>
    {
        /// <summary>
        /// Constructor que inicializa el resultado como un error global falso.
        /// </summary>
        public GlobalErrorResult()
        {
            // Only Status is set; Value and Severity remain at their defaults.
            Status = false;
        }

    }

    /// <summary>
    /// Detalle de un error o advertencia de validación asociado a un campo específico de la entrada.
    /// Usado para mostrar mensajes de error específicos de campo (validación de formularios, reglas de negocio, etc.).
    /// </summary>
    public class ValidationError
    {

        /// <summary>
        /// Campo o atributo que tiene el error de validación (Ej: "nombre", "email", "monto"). 
        /// Null o vacío si el error no está ligado a un campo específico.
        /// </summary>
        public string? Field { get; }
        
        /// <summary>
        /// Código de error numérico para identificar el tipo de error de validación.
        /// </summary>
        public int Code { get; set; }
        
        /// <summary>
        /// Mensaje de error descriptivo que describe por qué falló la validación. Se mostrará al usuario.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Constructor que inicializa un error de validación vinculado a un campo específico.
        /// </summary>
        /// <param name="field">Campo o atributo donde pueda mostrarse el error. Si es vacío o null, se establece a null.</param>
        /// <param name="code">Código numérico del error para categorizarlo. Si es 0, se usa código 55 (error por defecto).</param>
        /// <param name="message">Mensaje descriptivo del error que se mostrará al usuario.</param>
        public ValidationError(string field, int code, string message)
        {
            // An empty field name is stored as null to mark a form-wide error, while a null
            // argument also stays null.
            Field = field != string.Empty ? field : null;
            // A code of 0 means none was given, so it is replaced by the default 55.
            Code = code != 0 ? code : 55;
            Message = message;
        }
    }
}
