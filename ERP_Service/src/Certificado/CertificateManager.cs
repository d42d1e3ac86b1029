/*
 * Prepares a certificate for the service. CreateCertificate runs a bundled PowerShell script.
 * InstallCertificate loads a password-protected certificate file and adds it to the local
 * machine's trusted root store, unless one with the same thumbprint is already there. Both report
 * their outcome as a bool and log the cause, so callers branch on true or false rather than
 * catching exceptions.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace ERP_Service.Certificado
{
    public class CertificateManager
    {
        private readonly ILogger<CertificateManager> _logger;

        public CertificateManager(ILogger<CertificateManager> logger)
        {
            _logger = logger;
        }

        public async Task<bool> GetCertificateReady(string certificatePath, string password)
        {
            // Calls InstallCertificate synchronously and returns its result, sharing its
            // false-on-error contract.
            return InstallCertificate(certificatePath, password);
        }

        public async Task<bool> CreateCertificate()
        {
            try
            {
                // The path is resolved against the application's base directory, so the script
                // must be deployed under Certificado beside the executable.
                var scriptPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Certificado/createSSL.ps1");
                var processStartInfo = new ProcessStartInfo
                {
                    FileName = "powershell.exe",
                    Arguments = $"-ExecutionPolicy Bypass -File \"{scriptPath}\"",
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false
                };

                using var process = Process.Start(processStartInfo);
                if (process != null)
                {
                    // Reading stdout starts before stderr is awaited, so both pipes drain
                    // together; reading them one after the other could stall if the process fills
                    // the pipe not being read.
                    var outputTask = process.StandardOutput.ReadToEndAsync();
                    string errors = await process.StandardError.ReadToEndAsync();
                    string output = await outputTask;

                    await process.WaitForExitAsync();

                    // Success is judged by stderr alone: any error text gives false, while the
                    // exit code and stdout are not inspected.
                    if (!string.IsNullOrEmpty(errors))
                    {
                        _logger.LogError("Error creando certificado {errors}", errors);
                        Console.WriteLine($"Error: {errors}");
                        return false;
                    }
                }
                // Also reached when Process.Start returns null, which then counts as success.
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error creando certificado: " + ex.Message);
                return false;
            }
        }

        public bool InstallCertificate(string certificatePath, string password)
        {
            try
            {
                _logger.LogInformation("Iniciando la instalación del certificado desde: {CertificatePath}", certificatePath);

                if (!System.IO.File.Exists(certificatePath))
                {
                    _logger.LogError("El archivo del certificado no se encontró en la ruta: {CertificatePath}", certificatePath);
                    return false;
                }

                // MachineKeySet keeps the private key in the machine key store, matching the
                // LocalMachine store it goes into; a wrong password throws and ends in the catch
                // with false.
                using var certificate = new X509Certificate2(certificatePath, password, X509KeyStorageFlags.MachineKeySet);

                using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
                {
                    store.Open(OpenFlags.ReadOnly);
                    var existingCert = store.Certificates
                        .Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false)
                        .Cast<X509Certificate2>()
                        .FirstOrDefault();

                    if (existingCert != null)
                    {
                        _logger.LogInformation("El certificado ya está instalado en el almacén de confianza.");
                        return true;
                    }
                }

                using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
                {
                    // Writing to the LocalMachine Root store normally needs administrator rights;
                    // without them Open or Add throws and the method returns false.
                    store.Open(OpenFlags.ReadWrite);
                    store.Add(certificate);
                    store.Close();
                }

                _logger.LogInformation("El certificado fue instalado exitosamente en el almacén raíz de confianza.");
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error al instalar el certificado.");
                return false;
            }
        }
    }
}
