namespace ERP_Service.Helpers.Interfaces;

public interface IScaleReaderService : IDisposable
{
    /// <summary>
    /// Reads one weight from the scale on the given COM port; timeout and baud rate fall back to
    /// implementation defaults when null.
    /// </summary>
    decimal ReadCurrentValue(string puertoCOM, int? readTimeoutMs = null, int? baudRate = null);
    /// <summary>
    /// Like ReadCurrentValue but may try other ports when the given one fails, reporting the
    /// outcome in the result.
    /// </summary>
    ScaleReadResult ReadWithPortFallback(string puertoCOM, int? readTimeoutMs = null, int? baudRate = null);
}
