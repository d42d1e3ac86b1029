using System.Globalization;

namespace ERP_Frontend.Shared.Utilities
{
    public class CultureInfoSetter
    {
        /// <summary>
        /// Applies to every thread created afterwards as well as the current one; for example, a
        /// date shows as 05-03-2024.
        /// </summary>
        public CultureInfo SetUp()
        {
            CultureInfo culture = new CultureInfo("en-US");
            culture.DateTimeFormat.ShortDatePattern = "dd-MM-yyyy";
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = ",";
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            return culture;
        }
    }
}
