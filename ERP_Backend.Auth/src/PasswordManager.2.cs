/*
 * Encrypts passwords reversibly with Triple DES in ECB mode, returning Base64 text, and can
 * decrypt them again. The key is the 16-byte MD5 hash of SecurityKey. Because ECB uses no IV, the
 * same password always gives the same text, so Compare re-encodes a raw password and compares the
 * strings.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ERP_Backend.Auth.Interfaces;

namespace ERP_Backend.Auth;

public class PasswordManager : IPasswordManager
{
    private readonly string SecurityKey = "<PASSWORD_SECURITY_KEY>";

    public string Encode(string password)
    {
        try
        {
            byte[] buffer = Encoding.UTF8.GetBytes(password);
            using var md5 = MD5.Create();
            byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(SecurityKey));
            md5.Clear();

            TripleDES des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform desEnryptor = des.CreateEncryptor();
            // PKCS7 pads the input up to whole 8-byte blocks: a 5-byte password becomes 8 bytes
            // (12 Base64 characters), and an 8-byte password becomes 16 bytes (24 characters).
            byte[] result = desEnryptor.TransformFinalBlock(buffer, 0, buffer.Length);
            des.Clear();
            return Convert.ToBase64String(result, 0, result.Length);
        }
        catch (Exception e)
        {
            throw new Exception("Error in Encoding password " + e.Message);
        }
    }

    public string Decode(string encodedData)
    {
        try
        {
            // Input that is not valid Base64, or that has the wrong key or padding, throws here or
            // at decryption and is rethrown with the message text.
            byte[] buffer = Convert.FromBase64String(encodedData);
            using var md5 = MD5.Create();
            byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(SecurityKey));
            md5.Clear();

            TripleDES des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform desDecryptor = des.CreateDecryptor();
            byte[] result = desDecryptor.TransformFinalBlock(buffer, 0, buffer.Length);
            des.Clear();
            return Encoding.UTF8.GetString(result);
        }
        catch (Exception e)
        {
            throw new Exception("Error in Decoding password " + e.Message);
        }
    }

    /// <summary>
    /// Any failure, such as a null rawPassword, yields false. The comparison is ordinal and
    /// case-sensitive.
    /// </summary>
    public bool Compare(string rawPassword, string encodedPassword)
    {
        try
        {
            string newEncodedPassword = Encode(rawPassword);
            return newEncodedPassword.Equals(encodedPassword);
        }
        catch (Exception)
        {
            return false;
        }
    }
}
