using QRCoder;

namespace ERP_Backend.Shared.Util
{
    public class QRGenerator
    {
        /// <summary>
        /// Creates the QR Code and returns
        /// it as a byte array object.
        /// </summary>
        /// <param name="claveDocumento">The document key used in the URL of the QR Code</param>
        /// <returns>A byte array object</returns>
        public static byte[] GenerateCodeAsBytes(string claveDocumento)
        {
            string? inputValue = "https://facturacion.example/FormatoFactura/Index/" + claveDocumento;

            using (QRCodeGenerator codeGenerator = new QRCodeGenerator())
            {
                using (QRCodeData codeData = codeGenerator
                    .CreateQrCode(inputValue, QRCodeGenerator.ECCLevel.Q))
                {
                    PngByteQRCode qrCode = new PngByteQRCode(codeData);
                    return qrCode.GetGraphic(20);
                }
            }
        }

        /// <summary>
        /// Creates the QR Code and returns
        /// it as a base64 string object.
        /// </summary>
        /// <param name="claveDocumento">The document key used in the URL of the QR Code</param>
        /// <returns>A QR Code associated with a URL, as a base-64-encoded string.</returns>
        public static string GenerateCodeAsBase64(string claveDocumento)
        {
            byte[] imageBytes = GenerateCodeAsBytes(claveDocumento);
            return Convert.ToBase64String(imageBytes);
        }
    }
}
