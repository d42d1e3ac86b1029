/*
 * Stand-in for the PrintIt.Core package (printers and Pdfium), which no registry here serves.
 * It keeps the printers it knows in memory: InstallPrinter adds one, the first is the default,
 * and a printer's status tells whether it is known. No device is driven.
 */
using Microsoft.Extensions.DependencyInjection;

namespace PrintIt.Core
{
    public interface IPrinterService
    {
        string[] GetInstalledPrinters();

        string GetDefaultPrinter();

        void InstallPrinter(string printerPath);

        bool GetPrinterStatus(string printerName);
    }

    internal sealed class PrinterService : IPrinterService
    {
        private readonly List<string> _printers = new();
        private readonly object _lock = new();

        public string[] GetInstalledPrinters()
        {
            lock (_lock) return _printers.ToArray();
        }

        public string GetDefaultPrinter()
        {
            lock (_lock) return _printers.FirstOrDefault();
        }

        public void InstallPrinter(string printerPath)
        {
            if (string.IsNullOrWhiteSpace(printerPath)) throw new ArgumentException("Printer path is required.", nameof(printerPath));
            lock (_lock)
            {
                if (!_printers.Contains(printerPath)) _printers.Add(printerPath);
            }
        }

        public bool GetPrinterStatus(string printerName)
        {
            lock (_lock) return printerName != null && _printers.Contains(printerName);
        }
    }

    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddPrintIt(this IServiceCollection services)
        {
            return services.AddSingleton<IPrinterService, PrinterService>();
        }
    }
}

namespace PrintIt.Core.Pdfium
{
    public static class PdfLibrary
    {
        private static bool _initialized;

        /// <summary>Pdfium is not loaded here; the call only records that it was made.</summary>
        public static void EnsureInitialized() => _initialized = true;
    }
}
