// Stand-in for the maker's EllevelIntegrationLibrary (not served by any registry): Crypto
// encrypts the SQL text that the app sends to its server; the server stand-in decrypts it.
using System.Security.Cryptography;
using System.Text;

namespace EllevelIntegrationLibrary.Helpers;

public class Crypto
{
    // Key shared by the app and the server stand-in of this tree.
    private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("HH stand-in key"));

    /// <summary>AES-CBC with a random IV put in front of the cipher text, as Base64.</summary>
    public string EncryptString(string plainText)
    {
        using Aes aes = Aes.Create();
        aes.Key = Key;
        aes.GenerateIV();
        byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
        return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
    }

    public string DecryptString(string cipherText)
    {
        byte[] data = Convert.FromBase64String(cipherText);
        using Aes aes = Aes.Create();
        aes.Key = Key;
        return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
    }
}
