/*
 * Periodically installs new releases of a named Windows service, with the update server URLs
 * overridable from configuration. Each cycle first claims an update-in-progress flag from the
 * injected IUpdateStatus and skips the cycle if the claim fails, then compares the server
 * manifest's version for the service with the local version.json entry. When they differ, the
 * release zip is downloaded and extracted under the install directory's temp folder while the
 * service still runs; then the service is stopped, files are copied over the install directory
 * with per-file backups that are restored on failure, and the local version entry is rewritten.
 * The service is started again only if it was running before, and the flag is released at the end
 * of every cycle that claimed it.
 */
using ERP_Service.UpdaterLogic.Singleton;
using Microsoft.Extensions.Hosting;
using Serilog;
using ILogger = Serilog.ILogger;
using System.Diagnostics;
using System.IO.Compression;
using System.ServiceProcess;
using System.Text.Json;

namespace ERP_Service.UpdaterLogic.Workers
{
    public class UpdateBackgroundService : BackgroundService
    {
        private readonly ILogger _logger;
        private readonly TimeSpan _checkInterval;
        /// <summary>
        /// Serves as the Windows service name, the key in both version JSON files and a folder
        /// segment of the release URL.
        /// </summary>
        private readonly string serviceName;
        private readonly string versionUrl = "https://updates.example/version.json";
        private readonly string releaseUrl = "https://updates.example/Releases/";
        /// <summary>
        /// Install directory that receives the copied files; its temp subfolder holds the download,
        /// the extraction and the backups.
        /// </summary>
        private readonly string localDirectory;
        private readonly string rootLocalDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELTATIA");
        /// <summary>
        /// Claimed with TrySetRunning at the start of a cycle and released with SetNotRunning in
        /// that cycle's finally block.
        /// </summary>
        private readonly IUpdateStatus _updateStatus;
        private readonly IHttpClientFactory _httpClientFactory;

        public UpdateBackgroundService(ILogger Logger, string ServiceName, string LocalDirectory, TimeSpan checkInterval, IUpdateStatus updateStatus, IHttpClientFactory httpClientFactory, IConfiguration configuration)
        {
            _logger = Logger;
            serviceName = ServiceName;
            localDirectory = LocalDirectory;
            _checkInterval = checkInterval;
            _updateStatus = updateStatus;
            _httpClientFactory = httpClientFactory;
            // Configuration keys UpdateServer:VersionUrl and UpdateServer:ReleaseUrl override the
            // defaults only when present; a configured ReleaseUrl needs a trailing slash because
            // the service and version are appended directly.
            versionUrl = configuration["UpdateServer:VersionUrl"] ?? versionUrl;
            releaseUrl = configuration["UpdateServer:ReleaseUrl"] ?? releaseUrl;

        }

        /// <summary>
        /// Each pass is wrapped so that a failure is only logged; the bottom delay uses the
        /// stopping token, so host shutdown ends the loop through cancellation.
        /// </summary>
        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                // Records whether this cycle took the flag, so the finally block releases it only
                // when this cycle set it and never clears a flag held elsewhere.
                var ownsUpdateStatus = false;
                try
                {
                    // When the flag is taken the cycle is skipped; continue jumps past the bottom
                    // delay, so this delay keeps the interval, and finally does nothing because
                    // ownsUpdateStatus is still false.
                    if (!_updateStatus.TrySetRunning())
                    {
                        _logger.Warning("UpdateBackgroundService-> Ya hay una actualización en curso. Se omite esta verificación.");
                        await Task.Delay(_checkInterval, stoppingToken);
                        continue;
                    }
                    ownsUpdateStatus = true;

                    _logger.Information("UpdateBackgroundService-> ExecuteAsync...");

                    if (!IsDotNet8Installed())
                    {
                        _logger.Warning(".NET 8 NO está instalado. Por favor, instálelo.");
                    }

                    _logger.Information("Procediendo a verificar actualizaciones...");
                    bool isUpdateAvailable = await CheckForUpdatesAsync();

                    if (isUpdateAvailable)
                    {
                        _logger.Information("Nueva actualización disponible. Iniciando actualización...");

                        // The manifest is fetched a second time, so the installed version is
                        // whatever the server names now; an empty answer skips the update for this
                        // cycle.
                        string latestVersion = await getLastVersionAvailable(serviceName);
                        if (!string.IsNullOrEmpty(latestVersion))
                        {
                            var tempDirectory = Path.Combine(localDirectory, "temp");
                            var extractPath = Path.Combine(tempDirectory, "extracted");

                            // Downloading and extracting before the stop keeps the outage to the
                            // copy step; a failed download leaves the service untouched.
                            bool downloaded = await DownloadLastVersion(latestVersion, tempDirectory, extractPath);

                            if (downloaded)
                            {
                                // Recorded before stopping so the finally block restores the
                                // original state: a service that was stopped stays stopped, and a
                                // failed status lookup also counts as not running.
                                var wasServiceRunning = isServiceRunning();

                                try
                                {
                                    // If stopping fails or times out no file is copied, yet the
                                    // finally block still starts a service that was running.
                                    if (StopService())
                                    {
                                        // On failure ApplyUpdateAsync has already tried to put
                                        // back the files it copied, so the restart brings back the
                                        // previous binaries.
                                        bool updated = await ApplyUpdateAsync(latestVersion, tempDirectory, extractPath);

                                        if (updated)
                                        {
                                            _logger.Information("Actualización aplicada exitosamente.");
                                        }
                                        else
                                        {
                                            _logger.Error("Error al aplicar la actualización. Se intentará reiniciar el servicio.");
                                        }
                                    }
                                }
                                finally
                                {
                                    // Runs even if an exception escapes the try, so the updater
                                    // still tries to start again any service that was running.
                                    if (wasServiceRunning)
                                    {
                                        if (StartService())
                                        {
                                            _logger.Information("Servicio reiniciado exitosamente.");
                                        }
                                        else
                                        {
                                            _logger.Error("ERROR CRÍTICO: No se pudo reiniciar el servicio. Requiere intervención manual.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        _logger.Information("No hay actualizaciones disponibles.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"Error en ExecuteAsync: {serviceName} | {ex.Message}");
                }
                finally
                {
                    // Releasing in finally frees the flag for the next cycle even after an
                    // exception anywhere above.
                    if (ownsUpdateStatus)
                    {
                        _updateStatus.SetNotRunning();
                    }
                }

                await Task.Delay(_checkInterval, stoppingToken);
            }
        }

        /// <summary>
        /// Runs dotnet --list-runtimes and looks for a Microsoft.NETCore.App 8.x line; an ASP.NET
        /// Core line alone does not match, and any failure to start or read the process gives
        /// false.
        /// </summary>
        private bool IsDotNet8Installed()
        {
            try
            {
                var processInfo = new ProcessStartInfo("dotnet", "--list-runtimes")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                using var process = Process.Start(processInfo);
                // The ! asserts a non-null process; a null one would throw here and end in the
                // catch as false.
                using var reader = process!.StandardOutput;

                string output = reader.ReadToEnd();
                return output.Contains("Microsoft.NETCore.App 8.");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error verificando .NET 8: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Verifica si hay una nueva versión disponible.
        /// </summary>
        private async Task<bool> CheckForUpdatesAsync()
        {
            try
            {
                // Remote is read first; getLastVersionAvailable returns empty for network, JSON
                // and missing-key problems alike, and each means no update.
                string latestVersion = await getLastVersionAvailable(serviceName);
                if (string.IsNullOrEmpty(latestVersion))
                {
                    _logger.Information("No se pudo obtener la última versión disponible del servidor.");
                    return false;
                }

                // Empty when the local file is missing, unreadable, invalid or without the key, so
                // the local version.json must exist and carry the service key for any update to
                // happen.
                string localVersion = await getLocalVersion(serviceName);

                if (string.IsNullOrEmpty(localVersion))
                {
                    _logger.Information("No se pudo obtener la versión local instalada.");
                    return false;
                }

                // Exact string equality, trimming only the remote value: local 1.4.0 against
                // remote 1.4.0 with a trailing newline is up to date, while any other difference,
                // including a lower remote number, counts as an update.
                if (localVersion == latestVersion.Trim())
                {
                    _logger.Information($"El sistema está actualizado. Versión actual: {localVersion}");
                    return false;
                }

                _logger.Information($"Nueva versión disponible: {latestVersion}. Versión actual: {localVersion}");
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al verificar las actualizaciones: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Determina si el servicio se esta ejecutando
        /// </summary>
        /// <returns></returns>
        private bool isServiceRunning()
        {
            try
            {
                using var serviceController = new ServiceController(serviceName);


                // Only Running gives true; Stopped, a pending state or a failed lookup such as an
                // unknown service name all give false.
                if (serviceController.Status == ServiceControllerStatus.Running)
                {
                    _logger.Information($"El servicio {serviceName} esta en ejecucion.");
                    return true;
                }

                _logger.Information($"El servicio {serviceName} no se esta ejecutando. Se cancela el proceso.");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al verificar el estado del servicio: {ex.Message}");
            }

            return false;
        }

        /// <summary>
        /// Detiene el servicio.
        /// </summary>
        private bool StopService()
        {
            try
            {
                using var serviceController = new ServiceController(serviceName);

                // An already stopped service counts as success, which lets the update continue for
                // a service that was not running.
                if (serviceController.Status != ServiceControllerStatus.Stopped)
                {
                    serviceController.Stop();
                    // WaitForStatus throws System.ServiceProcess.TimeoutException after 60
                    // seconds, caught separately below so the log names the timeout.
                    serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                    _logger.Information("Servicio detenido exitosamente.");
                }
                else
                {
                    _logger.Information("El servicio ya está detenido.");
                }
            }
            catch (System.ServiceProcess.TimeoutException tex)
            {
                _logger.Error(tex, $"Timeout al detener el servicio después de 60 segundos: {tex.Message}");
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al detener el servicio: {ex.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any failure, such as a non-success HTTP status or a corrupt archive, is logged and
        /// returns false, leaving whatever was already written under temp.
        /// </summary>
        private async Task<bool> DownloadLastVersion(string latestVersion, string tempDirectory, string extractPath)
        {
            try
            {
                _logger.Information("Descargando ultima version: " + latestVersion);
                using var client = _httpClientFactory.CreateClient();

                if (string.IsNullOrEmpty(latestVersion)) return false;

                // With service Svc and version 1.4.0 this is the release base followed by
                // Svc/1.4.0.zip.
                string downloadUrl = $"{releaseUrl}{serviceName}/{latestVersion}.zip";

                // Crear directorio temporal
                if (Directory.Exists(tempDirectory))
                {
                    // Deleting temp also removes the extraction and backups left by an earlier
                    // failed apply, since both live inside it.
                    Directory.Delete(tempDirectory, true);
                }
                Directory.CreateDirectory(tempDirectory);

                // Descargar archivo zip
                var zipFilePath = Path.Combine(tempDirectory, $"{latestVersion}.zip");
                var zipBytes = await client.GetByteArrayAsync(downloadUrl);
                await File.WriteAllBytesAsync(zipFilePath, zipBytes);

                // Extraer archivos
                if (Directory.Exists(extractPath))
                {
                    // ExtractToDirectory throws if an entry would overwrite an existing file, so
                    // the folder is recreated empty first.
                    Directory.Delete(extractPath, true);
                }
                Directory.CreateDirectory(extractPath);
                ZipFile.ExtractToDirectory(zipFilePath, extractPath);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error al descargar la ultima version : " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Aplica la actualización copiando los archivos.
        /// </summary>
        private async Task<bool> ApplyUpdateAsync(string latestVersion, string tempDirectory, string extractPath)
        {
            try
            {
                _logger.Information("Aplicando actualización...");

                // Copiar archivos, sobreescribiendo los existentes
                var files = Directory.GetFiles(extractPath, "*", SearchOption.AllDirectories);
                // Backups keep the same relative paths under temp/backup: the current bin/app.dll
                // of the install directory is copied to temp/backup/bin/app.dll before it is
                // overwritten.
                var backupDirectory = Path.Combine(tempDirectory, "backup");
                // Pairs each destination with its backup, or with null when the file did not exist
                // before the update; restoreBackup undoes exactly these entries.
                var copiedFiles = new List<(string Destination, string? Backup)>();
                try
                {
                    foreach (var file in files)
                    {
                        var relativePath = Path.GetRelativePath(extractPath, file);
                        var destinationPath = Path.Combine(localDirectory, relativePath);
                        var destinationDir = Path.GetDirectoryName(destinationPath);

                        if (!Directory.Exists(destinationDir))
                        {
                            Directory.CreateDirectory(destinationDir!);
                        }

                        string? backupPath = null;
                        if (File.Exists(destinationPath))
                        {
                            backupPath = Path.Combine(backupDirectory, relativePath);
                            Directory.CreateDirectory(Path.GetDirectoryName(backupPath)!);
                            File.Copy(destinationPath, backupPath, true);
                        }
                        // Recorded before the copy so that a copy failing on this very file is
                        // rolled back too.
                        copiedFiles.Add((destinationPath, backupPath));

                        File.Copy(file, destinationPath, true);
                    }
                }
                catch
                {
                    // Undo every recorded file, then rethrow so an outer catch logs the error and
                    // the method returns false.
                    restoreBackup(copiedFiles);
                    throw;
                }

                // Temp is deleted only after every file was copied; after a failure it stays,
                // backups included, until the next download clears it.
                Directory.Delete(tempDirectory, true);
                _logger.Information($"Actualización aplicada para la versión {latestVersion}");
                // Success is reported once the files are copied; if this write fails, the old
                // version stays recorded and the next cycle finds an update again.
                await updateLocalVersion(serviceName, latestVersion);
            }
            catch (IOException ioEx)
            {
                // IOException, which includes files still locked by another process, gets its own
                // message; other failures fall to the general catch.
                _logger.Error(ioEx, $"Error copiando archivos: {ioEx.Message}. Es posible que algunos archivos estén en uso.");
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al aplicar la actualización: {ex.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restaura los archivos copiados a su estado anterior.
        /// </summary>
        private void restoreBackup(List<(string Destination, string? Backup)> copiedFiles)
        {
            // Works through the entries in recording order: a file with a backup gets it copied
            // back, and a file that was new is deleted. Each entry has its own try, so a failed
            // restore is logged and the rest continue. Example: an update that replaced app.dll,
            // added new.dll and then failed copying a third file leaves app.dll restored from
            // backup and new.dll removed.
            foreach (var (destination, backup) in copiedFiles)
            {
                try
                {
                    if (backup != null)
                    {
                        File.Copy(backup, destination, true);
                    }
                    else if (File.Exists(destination))
                    {
                        File.Delete(destination);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, $"Error restaurando {destination}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Inicia el servicio.
        /// </summary>
        private bool StartService()
        {
            try
            {
                using var serviceController = new ServiceController(serviceName);


                // Already running counts as success; otherwise it waits up to 60 seconds for
                // Running and returns false on timeout or any other failure.
                if (serviceController.Status != ServiceControllerStatus.Running)
                {
                    serviceController.Start();
                    serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                    _logger.Information("Servicio iniciado exitosamente.");
                }
                else
                {
                    _logger.Information("El servicio ya está corriendo.");
                }
            }
            catch (System.ServiceProcess.TimeoutException tex)
            {
                _logger.Error(tex, $"Timeout al iniciar el servicio después de 60 segundos: {tex.Message}");
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al iniciar el servicio: {ex.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Obtiene la última versión disponible de la aplicación.
        /// </summary>
        /// <param name="serviceName">Nombre del servicio cuya versión se desea consultar.</param>
        /// <returns>La versión de la aplicación como string, o string vacío si ocurre un error.</returns>
        private async Task<string> getLastVersionAvailable(string serviceName)
        {
            // The outer try turns network failures into an empty string; the inner catch takes
            // only JsonException, so a non-object root or a non-string value, which throw
            // InvalidOperationException, also reach the outer catch and return empty.
            using var client = _httpClientFactory.CreateClient();

            // Obtener el JSON desde la URL
            try
            {
                var jsonContent = await client.GetStringAsync(versionUrl);

                // Evaluar el archivo JSON y obtener el valor para el servicio especificado
                try
                {
                    using var jsonDoc = JsonDocument.Parse(jsonContent);

                    if (!jsonDoc.RootElement.TryGetProperty(serviceName, out var versionElement))
                    {
                        _logger.Warning($"No se encontró la propiedad '{serviceName}' en el JSON de versiones.");
                        return string.Empty;
                    }

                    string serviceVersion = versionElement.GetString() ?? "";

                    _logger.Information($"Versión de {serviceName}: {serviceVersion}");
                    return serviceVersion;
                }
                catch (JsonException jsonEx)
                {
                    _logger.Error(jsonEx, $"Error al parsear el JSON de versiones: {jsonEx.Message}. JSON recibido: {jsonContent}");
                    return string.Empty;
                }
            }
            catch (HttpRequestException httpEx)
            {
                _logger.Error(httpEx, $"Error de red al obtener la versión disponible: {httpEx.Message}");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Ocurrió un error en getLastVersionAvailable: {ex.Message}");
            }

            return string.Empty;
        }

        /// <summary>
        /// Obtiene la versión local de la aplicación desde el root, no de la instalación en si.
        /// </summary>
        /// <returns></returns>
        private async Task<string> getLocalVersion(string serviceName)
        {
            var localVersionFilePath = Path.Combine(rootLocalDirectory, "version.json");
            if (File.Exists(localVersionFilePath) == false)
            {
                _logger.Information("No se encontró el archivo de versión local.");
                return "";
            }
            // Leer el archivo local
            try
            {
                // The whole text is trimmed before parsing; the version value itself is returned
                // as stored.
                string localVersionContent = (await File.ReadAllTextAsync(localVersionFilePath)).Trim();
                // Evaluar el archivo JSON y obtener el valor para el servicio especificado
                try
                {
                    using var jsonDoc = JsonDocument.Parse(localVersionContent);

                    if (!jsonDoc.RootElement.TryGetProperty(serviceName, out var localVersionElement))
                    {
                        _logger.Warning($"No se encontró la propiedad '{serviceName}' en el JSON de versión local.");
                        return string.Empty;
                    }

                    string serviceVersion = localVersionElement.GetString() ?? "";
                    return serviceVersion;
                }
                catch (JsonException jsonEx)
                {
                    _logger.Error(jsonEx, $"Error al parsear el JSON de versión local: {jsonEx.Message}. Contenido: {localVersionContent}");
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error al leer la versión local: {ex.Message}");
                return string.Empty;
            }
        }

        /// <summary>
        /// Actualiza la versión local de la aplicación en el archivo JSON.
        /// </summary>
        /// <param name="newVersion"> Nueva versión actualizada de la aplicación.</param>
        /// <returns></returns>
        private async Task<bool> updateLocalVersion(string serviceName, string newVersion)
        {
            try
            {
                var localVersionFilePath = Path.Combine(rootLocalDirectory, "version.json");

                // Leer el archivo JSON como texto
                string jsonContent = await File.ReadAllTextAsync(localVersionFilePath);

                // Deserializar el JSON
                try
                {
                    // Every value must be a string; a number or nested object throws JsonException
                    // and the file is left unchanged.
                    var jsonObject = JsonSerializer.Deserialize<Dictionary<string, string>>(jsonContent);

                    if (jsonObject == null)
                    {
                        _logger.Error("El JSON de versiones está vacío o es inválido.");
                        return false;
                    }

                    // Verificar si la clave existe
                    if (jsonObject.ContainsKey(serviceName))
                    {
                        // Actualizar la versión del servicio específico
                        jsonObject[serviceName] = newVersion;

                        // Serializar de nuevo a JSON con formato legible
                        string updatedJson = JsonSerializer.Serialize(jsonObject, new JsonSerializerOptions { WriteIndented = true });

                        // Guardar los cambios en el archivo
                        await File.WriteAllTextAsync(localVersionFilePath, updatedJson);

                        _logger.Information($"Version de {serviceName} actualizado correctamente.");
                        return true;
                    }
                    else
                    {
                        // A missing key is not added, so a service absent from the file keeps
                        // reporting no local version and never updates.
                        _logger.Warning($"La clave {serviceName} no existe en el JSON.");
                        return false;
                    }
                }
                catch (JsonException jsonEx)
                {
                    _logger.Error(jsonEx, $"Error al parsear el JSON para actualizar versión: {jsonEx.Message}. Contenido: {jsonContent}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error en updateLocalVersion -> {ex.Message}");
                return false;
            }
        }
    }

}
