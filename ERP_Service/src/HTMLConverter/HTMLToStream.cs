using Microsoft.Playwright;
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace ERP_Service.HTMLConverter
{
    public class HTMLToStream
    {
        private static readonly object _lock = new();
        private static bool _installed = false;

        /// <summary>
        /// Installs once per process. A failed install throws and leaves the flag false, so a later
        /// call retries.
        /// </summary>
        private static void EnsureChromiumInstalled()
        {
            if (_installed) return;
            lock (_lock)
            {
                if (_installed) return;
                var exit = Microsoft.Playwright.Program.Main(new[] { "install", "chromium" });
                if (exit != 0) throw new InvalidOperationException($"No se pudo instalar Chromium (exit code {exit}).");
                _installed = true;
            }
        }

        public async Task<MemoryStream> HtmlToPdf80mmAsync(string html, string css)
        {
            EnsureChromiumInstalled();
            using var playwright = await Playwright.CreateAsync();
            await using var browser = await playwright.Chromium.LaunchAsync();
            var context = await browser.NewContextAsync();
            var page = await context.NewPageAsync();

            // Print media makes the measured height follow the same print CSS the PDF uses.
            await page.EmulateMediaAsync(new() { Media = Media.Print });
            await page.SetContentAsync(
                $"<style> html, body {{ margin:0; padding:0; }}{css}</style>{html}",
                new() { WaitUntil = WaitUntilState.NetworkIdle }
            );

            // Standard 96 DPI web resolution
            double pagePxForHeight = await page.EvaluateAsync<double>("document.body.scrollHeight");

            // Convert device pixels → millimeters
            double pageMmForHeight = (pagePxForHeight * 25.4) / 96.0;

            // Ensure minimum height and add buffer
            if (pageMmForHeight < 10) pageMmForHeight = 10;
            // Every page gets 100mm extra, so the shortest page is 110mm. Example: 378px is
            // 100.01mm, giving a height of 200.01mm.
            pageMmForHeight += 100;

            // Invariant culture keeps a dot as the decimal separator whatever the server locale.
            string exactHeight = pageMmForHeight.ToString("F2", CultureInfo.InvariantCulture) + "mm";

            var pdfBytes = await page.PdfAsync(new PagePdfOptions
            {
                Width = "107mm",
                Height = exactHeight,
                PrintBackground = true,
                Margin = new Margin { Top = "0mm", Bottom = "0mm", Left = "0mm", Right = "0mm" },
                Scale = 1.0f
            });

            return new MemoryStream(pdfBytes);

        }
    }
}
