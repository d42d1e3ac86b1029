/*
 * Looks up this service's installed version in a version.json file under a shared folder in the
 * machine-wide application data directory. The file is a JSON object keyed by service name. Every
 * failure is logged and returns "", so callers must treat "" as an unknown version.
 */
using ERP_Service.Helpers.Interfaces;
using Serilog;
using System.Text.Json;

namespace ERP_Service.Helpers
{
    public class LocalVersion : ILocalVersion
    {
        #region Atributos
        private readonly Serilog.ILogger _logger;

        /// <summary>
        /// CommonApplicationData is shared by all users, so the same file is read whichever account
        /// runs the service.
        /// </summary>
        private readonly string rootLocalDirectory = Path.Combine(
                                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PELTATIA");
        private readonly string serviceName = "ERP Local Service";
        #endregion

        #region Constructores
        public LocalVersion(Serilog.ILogger logger)
        {
            _logger = logger;
        }
        #endregion


        #region Metodos de procesamiento
        public async Task<string> getLocalVersion()
        {
            try
            {
                string localVersionFilePath = Path.Combine(rootLocalDirectory, "version.json");
                if (!File.Exists(localVersionFilePath))
                {
                    _logger.Error("No se encontró el archivo de versión local en " + localVersionFilePath + ".");
                    return "";
                }

                string localVersionContent = (await File.ReadAllTextAsync(localVersionFilePath)).Trim();
                using var jsonDoc = JsonDocument.Parse(localVersionContent);
                // retorna la version de este servicio
                string serviceVersion = jsonDoc.RootElement.GetProperty(serviceName).GetString() ?? "";

                return serviceVersion;
            }
            catch (Exception ex)
            {
                _logger.Error("Error en getLocalVersion: " + ex.Message);
            }

            return "";
        }

        #endregion
    }
}
