/*
 * Adds inbound Windows Firewall allow rules for the service's two TCP ports. For each port a batch
 * template gets the port number, is written to a temp file, and is run hidden with its output
 * captured and logged. The temp file is then deleted. The script asks netsh for a rule named after
 * the port and exits early if that rule exists, so repeated runs don't add duplicate rules.
 */
using System.Diagnostics;

namespace ERP_Service.Helpers
{
    public class FirewallManager
    {
        private readonly ILogger<FirewallManager> _logger;
        /// <summary>
        /// CreateRuleForPort replaces the {{PORT}} placeholder. Because the rule name embeds the
        /// port, each port gets its own rule, and the existence check looks for that name.
        /// </summary>
        private string batchScript = @"
@echo off
REM Define el puerto y el nombre de la regla
set PORT={{PORT}}
set RULE_NAME=Permitir_Puerto_Kestrel_%PORT%

REM Verificar si la regla ya existe
netsh advfirewall firewall show rule name=""%RULE_NAME%"" >nul 2>&1
if %errorlevel% equ 0 (
    echo La regla ""%RULE_NAME%"" ya existe. No se requiere ninguna acción.
    exit /b 0
)

REM Crear la regla de entrada para el puerto TCP
netsh advfirewall firewall add rule name=""%RULE_NAME%"" dir=in action=allow protocol=TCP localport=%PORT%

REM Confirmación
if %errorlevel% equ 0 (
    echo Regla de firewall creada correctamente para el puerto %PORT%.
) else (
    echo Error al crear la regla de firewall.
    exit /b 1
)";

        public FirewallManager(ILogger<FirewallManager> logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Handles the two ports one after the other, each with its own temp-script write, run and
        /// delete.
        /// </summary>
        public async Task OpenNeededPorts()
        {
            CreateRuleForPort("52425");
            CreateRuleForPort("52426");
        }



        /// <summary>
        /// Returns false when the script writes anything to standard error, exits with a non-zero
        /// code, or cannot be run.
        /// </summary>
        private bool CreateRuleForPort(string portNumber)
        {
            // Ruta temporal para el script
            string scriptPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bat");
            // Each call writes its own newly created temp file, and the finally
            // block removes it.
            using (FileStream fs = new FileStream(scriptPath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
            using (StreamWriter sw = new StreamWriter(fs))
            {
                sw.Write(batchScript.Replace("{{PORT}}", portNumber));
            }
            try
            {
                // Configurar el proceso
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = scriptPath,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,      // Ocultar la consola
                };

                // Iniciar el proceso
                using (Process process = Process.Start(psi))
                {
                    // Reading a redirected stream to its end returns only once the script closes
                    // it, so both texts are complete before WaitForExit.
                    var errorTask = process.StandardError.ReadToEndAsync();
                    string output = process.StandardOutput.ReadToEnd();
                    string error = errorTask.Result;
                    process.WaitForExit();

                    // Mostrar los resultados
                    Console.WriteLine("Output:");
                    Console.WriteLine(output);


                    _logger.LogInformation("Info en CreateRuleForPort(" + portNumber + "); " + output);

                    // The script's own echo messages go to standard output, so a failed rule
                    // shows as text on standard error or a non-zero exit code.
                    if (!string.IsNullOrEmpty(error) || process.ExitCode != 0)
                    {
                        Console.WriteLine("Error:");
                        Console.WriteLine(error);
                        _logger.LogError("Error en CreateRuleForPort(" + portNumber + "); " + error);
                        return false; // Retorna false si hay errores al crear la regla.
                    }
                }
            }
            catch (Exception ex)
            {

                _logger.LogError("Error en CreateRuleForPort(" + portNumber + ") ->  " + ex.Message);
                return false;
            }
            finally
            {
                // Eliminar el archivo temporal
                if (File.Exists(scriptPath))
                {
                    File.Delete(scriptPath);
                }
            }
            return true;
        }


    }
}
