using System.Text.RegularExpressions;

namespace ERP_Backend.Shared.Helpers
{
    /// <summary>
    /// Helper para parsear User-Agent y extraer navegador y dispositivo
    /// </summary>
    public static class UserAgentParser
    {
        /// <summary>
        /// Resultado del parseo de User-Agent
        /// </summary>
        public record UserAgentInfo(
            string? Browser,
            string? BrowserVersion,
            bool IsMobileDevice,
            string? MobileDeviceManufacturer,
            string? MobileDeviceModel
        );

        /// <summary>
        /// Parsea un User-Agent y extrae información del navegador y dispositivo
        /// </summary>
        public static UserAgentInfo Parse(string? userAgent)
        {
            if (string.IsNullOrEmpty(userAgent))
                return new UserAgentInfo(null, null, false, null, null);

            // Detectar navegador y versión
            var browser = DetectBrowser(userAgent, out string? version);
            
            // Detectar si es dispositivo móvil
            var isMobile = DetectMobileDevice(userAgent);
            
            // Detectar fabricante y modelo si es móvil
            var (manufacturer, model) = DetectMobileInfo(userAgent);

            return new UserAgentInfo(browser, version, isMobile, manufacturer, model);
        }

        /// <summary>
        /// Detecta el navegador y su versión desde el User-Agent
        /// </summary>
        private static string? DetectBrowser(string userAgent, out string? version)
        {
            version = null;

            // Microsoft Edge (debe ir antes de Chrome porque Edge también contiene "Chrome")
            if (userAgent.Contains("Edg/", StringComparison.OrdinalIgnoreCase))
            {
                version = ExtractVersion(userAgent, "Edg/");
                return "Edge";
            }

            // Chrome
            if (userAgent.Contains("Chrome/", StringComparison.OrdinalIgnoreCase) && 
                !userAgent.Contains("Edg/", StringComparison.OrdinalIgnoreCase))
            {
                version = ExtractVersion(userAgent, "Chrome/");
                return "Chrome";
            }

            // Firefox
            if (userAgent.Contains("Firefox/", StringComparison.OrdinalIgnoreCase))
            {
                version = ExtractVersion(userAgent, "Firefox/");
                return "Firefox";
            }

            // Safari (debe ir después de Chrome porque Chrome también contiene "Safari")
            if (userAgent.Contains("Safari/", StringComparison.OrdinalIgnoreCase) && 
                !userAgent.Contains("Chrome", StringComparison.OrdinalIgnoreCase))
            {
                version = ExtractVersion(userAgent, "Version/");
                return "Safari";
            }

            // Internet Explorer
            if (userAgent.Contains("MSIE", StringComparison.OrdinalIgnoreCase) || 
                userAgent.Contains("Trident/", StringComparison.OrdinalIgnoreCase))
            {
                version = ExtractVersion(userAgent, "MSIE ");
                return "Internet Explorer";
            }

            return null;
        }

        /// <summary>
        /// Detecta si el dispositivo es móvil
        /// </summary>
        private static bool DetectMobileDevice(string userAgent)
        {
            // Patrones comunes de dispositivos móviles
            return userAgent.Contains("Mobile", StringComparison.OrdinalIgnoreCase) ||
                   userAgent.Contains("Android", StringComparison.OrdinalIgnoreCase) ||
                   userAgent.Contains("iPhone", StringComparison.OrdinalIgnoreCase) ||
                   userAgent.Contains("iPad", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Detecta el fabricante y modelo del dispositivo móvil
        /// </summary>
        private static (string? Manufacturer, string? Model) DetectMobileInfo(string userAgent)
        {
            // iPhone
            if (userAgent.Contains("iPhone", StringComparison.OrdinalIgnoreCase))
            {
                return ("Apple", "iPhone");
            }

            // iPad
            if (userAgent.Contains("iPad", StringComparison.OrdinalIgnoreCase))
            {
                return ("Apple", "iPad");
            }

            // Android (modelo suele estar en el User-Agent)
            if (userAgent.Contains("Android", StringComparison.OrdinalIgnoreCase))
            {
                string? model = null;
                
                // Intentar extraer el modelo del dispositivo Android
                var match = Regex.Match(userAgent, @"Android[^;]*;\s*([^)]+)");
                if (match.Success)
                {
                    model = match.Groups[1].Value.Trim();
                    // Limitar longitud
                    if (model.Length > 30)
                        model = model.Substring(0, 30);
                }

                return ("Android", model);
            }

            return (null, null);
        }

        /// <summary>
        /// Extrae la versión del navegador desde el User-Agent
        /// </summary>
        private static string? ExtractVersion(string userAgent, string prefix)
        {
            int index = userAgent.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                return null;

            index += prefix.Length;
            int endIndex = index;

            // Extraer hasta el siguiente carácter que no sea número o punto
            while (endIndex < userAgent.Length && 
                   (char.IsDigit(userAgent[endIndex]) || userAgent[endIndex] == '.'))
            {
                endIndex++;
            }

            if (endIndex > index)
            {
                string version = userAgent.Substring(index, endIndex - index);
                // Limitar a 20 caracteres máximo
                return version.Length > 20 ? version.Substring(0, 20) : version;
            }

            return null;
        }
    }
}
