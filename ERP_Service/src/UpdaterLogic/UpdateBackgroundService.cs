/*
 * Periodically keeps a named Windows service at the version published in a remote version
 * manifest. Each cycle checks that a .NET 8 runtime is listed and that the service is running,
 * then compares the manifest's entry for the service with the entry in a local version.json. When
 * they differ, the service is stopped and the release zip is downloaded, extracted under the
 * install directory's temp folder and copied over the install directory. Once the copy succeeds,
 * the local entry is rewritten, and the service is started again in either case. Errors are
 * logged, and each cycle is followed by the configured wait.
 */
using Microsoft.Extensions.Hosting;
using Serilog;
using ILogger = Serilog.ILogger;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.ServiceProcess;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace ERP_Service.UpdaterLogic
{



    public class UpdateBackgroundService : BackgroundService
    {
        private readonly ILogger _logger;
        private readonly TimeSpan _checkInterval;
        /// <summary>
        /// Serves as the Windows service name for ServiceController, as the key looked up in both
        /// version JSON files, and as a folder segment of the release URL.
        /// </summary>
        private readonly string serviceName;
        private readonly string localDirectory;
        /// <summary>
        /// The manifest is expected to be a JSON object mapping service names to version strings,
        /// such as {"Svc": "1.4.0"}.
        /// </summary>
        private readonly string versionUrl = "https://releases.example/version.json"; // URL para obtener la última versión
        /// <summary>
        /// Archives are fetched from this base followed by serviceName, a slash, the version and
        /// .zip, so the base needs its trailing slash.
        /// </summary>
        private readonly string releaseUrl = "https://releases.example/Releases/"; // URL para descargar la nueva versión
        private readonly string rootLocalDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELTATIA");


        public UpdateBackgroundService(ILogger Logger, string ServiceName, string LocalDirectory, TimeSpan checkInterval)
        {
            _logger = Logger;
            serviceName = ServiceName;
            localDirectory = LocalDirectory;
            _checkInterval = checkInterval;
        }

        /// <summary>
        /// Loops until the host signals stopping; each pass sits in a try/catch, so a failed cycle
        /// is logged and the next one still runs after the delay.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            _logger.Information("ExecuteAsync...");
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    _logger.Information("Verificando si el servicio está corriendo y .NET 8 está instalado");
                    // Updates are attempted only when a .NET 8 runtime is listed and the service
                    // is currently Running; the && skips the service query when the runtime check
                    // fails.
                    if (IsDotNet8Installed() && isServiceRunning())
                    {
                        _logger.Information(".NET 8 está instalado. Procediendo a verificar actualizaciones...");

                        if (await CheckForUpdatesAsync())
                        {
                            _logger.Information("Nueva actualización disponible. Iniciando actualización...");

                            // The service is stopped before its files are overwritten, since a
                            // running service can keep them open.
                            if (!StopService())
                            {
                                _logger.Error("No se pudo detener el servicio.");
                                // continue skips the bottom delay, so the pause stays one
                                // interval. If the host stops during this wait, the cancellation
                                // is caught below and the final delay throws again, ending the
                                // loop.
                                await Task.Delay(_checkInterval, stoppingToken);
                                continue; // Salta al siguiente ciclo si no puede parar el servicio
                            }

                            // ApplyUpdateAsync reads the manifest again and installs whatever
                            // version it names at that moment; the restart below runs whether or
                            // not the copy succeeded.
                            await ApplyUpdateAsync();

                            if (!StartService())
                            {
                                _logger.Error("No se pudo iniciar el servicio.");
                            }

                            _logger.Information("Actualización completada y servicio reiniciado.");
                        }
                        else
                        {
                            _logger.Information("No se encontraron actualizaciones.");
                        }

                    }
                    else
                    {
                        _logger.Warning(".NET 8 no está instalado. Por favor, instálelo para proceder.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error("Error en ExecuteAsync: " + serviceName + " | " + ex.Message);
                }

                // Espera el tiempo definido para el próximo ciclo
                await Task.Delay(_checkInterval, stoppingToken);
            }
        }

        /// <summary>
        /// Runs dotnet --list-runtimes and searches its output; any failure to start or read the
        /// process, such as dotnet not being found on the PATH, gives false.
        /// </summary>
        private bool IsDotNet8Installed()
        {
            try
            {
                var processStartInfo = new ProcessStartInfo
                {
                    FileName = "dotnet",
                    Arguments = "--list-runtimes",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using (var process = Process.Start(processStartInfo))
                using (var reader = process.StandardOutput)
                {
                    // ReadToEnd returns only when dotnet closes its output, so the check waits for
                    // the listing to finish.
                    string output = reader.ReadToEnd();
                    // Substring match: a line such as Microsoft.NETCore.App 8.0.x qualifies, while
                    // an ASP.NET Core or desktop runtime line alone does not.
                    return output.Contains("Microsoft.NETCore.App 8."); // Verifica .NET 8
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error verificando .NET 8: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Compares by exact string equality, trimming only the remote value: local 1.4.0 against
        /// remote 1.4.0 with a trailing newline is up to date, while any other difference,
        /// including a lower remote number, reports an update.
        /// </summary>
        private async Task<bool> CheckForUpdatesAsync()
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    string latestVersion = await getLastVersionAvailable(serviceName);
                    // getLocalVersion throws when the file lacks the service key or is not valid
                    // JSON; the catch below turns that into no update.
                    string currentVersion = await getLocalVersion(serviceName);

                    // Without a local version nothing is ever updated, so the local version.json
                    // must exist and carry the service key.
                    if (string.IsNullOrEmpty(currentVersion))
                    {
                        _logger.Information("No se encontró la versión actual: " + currentVersion);
                        return false;
                    }

                    if (string.IsNullOrEmpty(latestVersion))
                    {
                        return false;
                    }

                    if (currentVersion == latestVersion.Trim())
                    {
                        _logger.Information("El sistema está actualizado. Versión actual: " + currentVersion);
                        return false;
                    }

                    _logger.Information("Nueva versión disponible: " + latestVersion + ". Versión actual: " + currentVersion);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _logger.Information("Error al verificar las actualizaciones: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Only the Running status gives true; a stopped or pending service, or a failed lookup
        /// such as an unknown service name, gives false.
        /// </summary>
        private bool isServiceRunning()
        {
            try
            {
                using (ServiceController serviceController = new ServiceController(serviceName))
                {
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        _logger.Information("El servicio " + serviceName + " esta en ejecucion.");
                        return true;
                    }
                    else
                    {
                        _logger.Information("El servicio " + serviceName + " no se esta ejecutando. Se cancela el proceso.");
                    }

                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error al detener el servicio: " + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Succeeds when the service was already stopped or reaches Stopped within 30 seconds;
        /// WaitForStatus throws on timeout, which the catch turns into false.
        /// </summary>
        private bool StopService()
        {
            try
            {
                using (ServiceController serviceController = new ServiceController(serviceName))
                {
                    if (serviceController.Status != ServiceControllerStatus.Stopped)
                    {
                        serviceController.Stop();
                        serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                        _logger.Information("Servicio detenido exitosamente.");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error al detener el servicio: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies every file of the release archive over the install directory, keeping the
        /// archive's folder layout; files in the install directory that the archive lacks are left
        /// in place.
        /// </summary>
        private async Task<bool> ApplyUpdateAsync()
        {
            try
            {
                _logger.Information("Aplicando actualización...");

                using (HttpClient client = new HttpClient())
                {
                    string latestVersion = await getLastVersionAvailable(serviceName);

                    if (string.IsNullOrEmpty(latestVersion))
                    {
                        return false;
                    }

                    // With service Svc and version 1.4.0 this is the release base followed by
                    // Svc/1.4.0.zip.
                    string zipUrl = $"{releaseUrl}{serviceName}/{latestVersion}.zip";

                    string tempDirectory = Path.Combine(localDirectory, "temp");
                    if (Directory.Exists(tempDirectory))
                        Directory.Delete(tempDirectory, true);
                    Directory.CreateDirectory(tempDirectory);

                    // Descargar el archivo ZIP
                    string zipFilePath = Path.Combine(tempDirectory, latestVersion + ".zip");
                    byte[] zipBytes = await client.GetByteArrayAsync(zipUrl);
                    await File.WriteAllBytesAsync(zipFilePath, zipBytes);

                    // Extraer el archivo ZIP
                    string extractPath = Path.Combine(tempDirectory, "extracted");
                    if (Directory.Exists(extractPath))
                        Directory.Delete(extractPath, true);
                    Directory.CreateDirectory(extractPath);
                    // ExtractToDirectory throws if an entry would overwrite an existing file,
                    // which is why the folder was recreated empty just above.
                    ZipFile.ExtractToDirectory(zipFilePath, extractPath);

                    // Sobrescribir archivos en la ruta local
                    string sourceDirectory = extractPath;

                    foreach (var file in Directory.GetFiles(sourceDirectory, "*", SearchOption.AllDirectories))
                    {
                        string relativePath = Path.GetRelativePath(sourceDirectory, file);
                        string destPath = Path.Combine(localDirectory, relativePath);

                        string destDir = Path.GetDirectoryName(destPath);
                        if (!Directory.Exists(destDir))
                            Directory.CreateDirectory(destDir);

                        File.Copy(file, destPath, overwrite: true);  // Sobrescribir el archivo
                    }

                    // Limpiar archivos temporales
                    Directory.Delete(tempDirectory, true);

                    _logger.Information("Actualización aplicada para la versión " + latestVersion);

                    // The local version.json changes only after all files were copied; if copying
                    // throws, the old version stays recorded and the next cycle finds the update
                    // again.
                    await updateLocalVersion(serviceName, latestVersion);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error al aplicar la actualización: " + ex.Message);
                return false;
            }


            return true;
        }

        private bool StartService()
        {
            try
            {
                using (ServiceController serviceController = new ServiceController(serviceName))
                {
                    if (serviceController.Status != ServiceControllerStatus.Running)
                    {
                        serviceController.Start();
                        serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                        _logger.Information("Servicio iniciado exitosamente.");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error al iniciar el servicio: " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects the manifest root to be an object; GetProperty throws on a missing service key
        /// and GetString throws on a non-string value, and these, like network errors, are logged
        /// and return an empty string.
        /// </summary>
        private async Task<string> getLastVersionAvailable(string serviceName)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                try
                {
                    // Hacer la solicitud GET
                    string json = await httpClient.GetStringAsync(versionUrl);

                    // Deserializar el JSON en un objeto JsonElement
                    using JsonDocument doc = JsonDocument.Parse(json);
                    JsonElement root = doc.RootElement;

                    // Obtener el valor de la clave del servicio
                    JsonElement value = root.GetProperty(serviceName);
                    string version = value.GetString() ?? "";
                    _logger.Information("Versión de ERPLocalService: " + version);
                    return version;
                }
                catch (Exception ex)
                {
                    _logger.Error("Ocurrió un error: " + ex.Message);
                }
                return "";
            }
        }

        /// <summary>
        /// Reads from rootLocalDirectory, not the install directory. A missing file returns empty;
        /// invalid JSON or a missing key throws to the caller.
        /// </summary>
        private async Task<string> getLocalVersion(string serviceName)
        {
            string localVersionFilePath = Path.Combine(rootLocalDirectory, "version.json");
            if (!File.Exists(localVersionFilePath))
            {
                _logger.Information("No se encontró el archivo de versión local.");
                return "";
            }

            using JsonDocument doc = JsonDocument.Parse((await File.ReadAllTextAsync(localVersionFilePath)).Trim());
            JsonElement root = doc.RootElement;

            JsonElement value = root.GetProperty(serviceName);
            string version = value.GetString() ?? "";
            return version;
        }

        /// <summary>
        /// Deserialises the whole file as a string-to-string map, so every value must be a string;
        /// the file is rewritten indented only when the service key already exists, and a missing
        /// key is not added.
        /// </summary>
        private async Task<bool> updateLocalVersion(string serviceName, string newVersion)
        {
            try
            {
                string localVersionFilePath = Path.Combine(rootLocalDirectory, "version.json");

                var versionsLocal = await File.ReadAllTextAsync(localVersionFilePath);
                var versions = JsonSerializer.Deserialize<Dictionary<string, string>>(versionsLocal);
                if (versions.ContainsKey(serviceName))
                {
                    versions[serviceName] = newVersion;
                    var updatedJson = JsonSerializer.Serialize(versions, new JsonSerializerOptions { WriteIndented = true });
                    await File.WriteAllTextAsync(localVersionFilePath, updatedJson);
                    _logger.Information("Version de " + serviceName + " actualizado correctamente.");
                    return true;
                }
                else
                {
                    _logger.Warning("La clave " + serviceName + " no existe en el JSON.");
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error en updateLocalVersion -> " + ex.Message);
                return false;
            }
            return false;
        }
    }
}
