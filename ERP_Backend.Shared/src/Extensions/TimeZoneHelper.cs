/*
 * Gives the current Costa Rica wall-clock time, choosing the Windows or IANA zone ID by operating
 * system and resolving it once.
 */
namespace ERP_Backend.Shared.Extensions
{
    public static class TimeZoneHelper
    {
        // Cachea la zona al cargar la clase 
        private static readonly TimeZoneInfo ZonaCostaRica =
            TimeZoneInfo.FindSystemTimeZoneById(
                System.OperatingSystem.IsWindows()
                    ? "Central America Standard Time"
                    : "America/Costa_Rica");

        /// <summary>
        /// The result has DateTimeKind.Unspecified, because it is neither UTC nor the machine's
        /// local time.
        /// </summary>
        public static DateTime NowCostaRica()
               => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, ZonaCostaRica);
    }
}
