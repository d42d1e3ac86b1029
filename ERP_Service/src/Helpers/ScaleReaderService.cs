/*
 * Reads the scale on a serial port: 8 data bits, no parity, one stop bit, as TestWorker sends.
 * Each reading opens the port, waits up to the timeout for a complete line ("000.335\r"), takes
 * the latest one and closes the port, so nothing stays open between readings.
 */
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Helpers.Interfaces;
using System.Diagnostics;
using System.IO.Ports;

namespace ERP_Service.Helpers
{
    public class ScaleReaderService : IScaleReaderService
    {
        public const int DefaultBaudRate = 19200;
        public const int DefaultReadTimeoutMs = 3000;

        private readonly ILogger<ScaleReaderService> _logger;
        // One reading at a time: two hub calls must not open the same port together.
        private readonly object _lock = new();

        public ScaleReaderService(ILogger<ScaleReaderService> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Throws when the port can't be opened or sends no number within the timeout.
        /// </summary>
        public decimal ReadCurrentValue(string puertoCOM, int? readTimeoutMs = null, int? baudRate = null)
        {
            int timeout = readTimeoutMs ?? DefaultReadTimeoutMs;
            lock (_lock)
            {
                using var serialPort = new SerialPort(puertoCOM, baudRate ?? DefaultBaudRate, Parity.None, 8, StopBits.One)
                {
                    ReadTimeout = timeout,
                    WriteTimeout = timeout
                };
                serialPort.Open();
                var received = "";
                var stopwatch = Stopwatch.StartNew();
                while (stopwatch.ElapsedMilliseconds < timeout)
                {
                    received += serialPort.ReadExisting();
                    // Every piece but the last ends with \r or \n, so it is a complete reading.
                    var lecturas = received.Split('\r', '\n');
                    var ultima = lecturas.Take(lecturas.Length - 1).LastOrDefault(x => !string.IsNullOrWhiteSpace(x));
                    if (ultima != null) return ScaleInputConverter.getDecimalValue(ultima);
                    Thread.Sleep(50);
                }
                throw new TimeoutException($"La balanza en {puertoCOM} no envió datos en {timeout} ms.");
            }
        }

        /// <summary>
        /// Tries the given port, then the machine's other serial ports; never throws.
        /// </summary>
        public ScaleReadResult ReadWithPortFallback(string puertoCOM, int? readTimeoutMs = null, int? baudRate = null)
        {
            var errores = new List<string>();
            var puertos = new List<string>();
            if (!string.IsNullOrEmpty(puertoCOM)) puertos.Add(puertoCOM);
            try
            {
                puertos.AddRange(SerialPort.GetPortNames().Where(x => !string.Equals(x, puertoCOM, StringComparison.OrdinalIgnoreCase)));
            }
            catch (Exception ex)
            {
                errores.Add(ex.Message);
            }

            foreach (var puerto in puertos)
            {
                try
                {
                    return new ScaleReadResult { Success = true, Weight = ReadCurrentValue(puerto, readTimeoutMs, baudRate), Port = puerto };
                }
                catch (Exception ex)
                {
                    _logger.LogWarning("Balanza: no se pudo leer el puerto {Puerto}: {Error}", puerto, ex.Message);
                    errores.Add($"{puerto}: {ex.Message}");
                }
            }
            return new ScaleReadResult { Success = false, Error = errores.Count > 0 ? string.Join("; ", errores) : "No se encontraron puertos seriales." };
        }

        /// <summary>
        /// No port is held between readings, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
