/*
 * Declares encoding and decoding of passwords and checking raw against encoded.
 */
namespace ERP_Backend.Auth.Interfaces;

public interface IPasswordManager
{
    string Encode(string password);
    string Decode(string encodedData);
    bool Compare(string rawPassword, string encodedPassword);
}
