/*
 * Reversibly encrypts passwords with TripleDES in ECB mode with PKCS7 padding, keyed by the MD5
 * hash of the SecurityKey field, and stores the result as Base64. Encode and Decode derive the key
 * the same way, so a value decodes only under the same SecurityKey it was encoded with. Compare
 * relies on this being deterministic: with a fixed key and ECB, the same password always encodes
 * to the same string.
 */
using ERP_Backend.Auth.Interfaces;
using System.Security.Cryptography;
using System.Text;

namespace ERP_Backend.Auth
{
    public class PasswordManager : IPasswordManager
    {

        readonly string SecurityKey = "YOUR_PASSWORD_SECURITY_KEY";

        public string Encode(string password)
        {
            try
            {
                byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(password);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

                byte[] secretKey;
                //Obtenemos una encriptada de la clave secreta, puede ser con otros algoritmos.
                secretKey = md5.ComputeHash(Encoding.UTF8.GetBytes(SecurityKey));
                md5.Clear();

                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                tripleDES.Key = secretKey;
                tripleDES.Mode = CipherMode.ECB;
                tripleDES.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tripleDES.CreateEncryptor();

                // PKCS7 pads to 8-byte blocks, e.g. a 5-byte password becomes 8 bytes and 12
                // Base64 characters, and an 8-byte one becomes 16 bytes.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncodeAsBytes, 0, toEncodeAsBytes.Length);

                tripleDES.Clear();

                //Convertimos el resultado encriptado a Base 64        

                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }
            catch (Exception ex)
            {
                // Any failure, including a null password, is rethrown as a plain Exception
                // carrying only the original message.
                throw new Exception("Error in Encoding password " + ex.Message);
            }
        }

        public string Decode(string encodedData)
        {
            try
            {
                // Input that is not valid Base64 throws here and is wrapped by the catch below.
                byte[] encryptedData = Convert.FromBase64String(encodedData);

                byte[] secretKey;

                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                secretKey = md5.ComputeHash(Encoding.UTF8.GetBytes(SecurityKey));
                md5.Clear();

                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();

                tripleDES.Key = secretKey;
                tripleDES.Mode = CipherMode.ECB;
                tripleDES.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tripleDES.CreateDecryptor();
                //arreglo de bytes donde se guardara la cadena descifrada.

                byte[] resultArray = cTransform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);

                tripleDES.Clear();

                //Obtenemos la cadena
                return Encoding.UTF8.GetString(resultArray);


            }
            catch (Exception ex)
            {
                throw new Exception("Error in Decoding password " + ex.Message);
            }

        }

        public bool Compare(string rawPassword, string encodedPassword)
        {
            try
            {

                string newEncodedPassword = Encode(rawPassword);

                // Ordinal, case-sensitive comparison; a null stored value simply gives false.
                return newEncodedPassword.Equals(encodedPassword);

            }
            catch (Exception)
            {
                // An exception from Encode, e.g. for a null raw password, is reported as a
                // mismatch instead of propagating.
                return false;
            }
        }
    }
}
