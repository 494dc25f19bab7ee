using EllevelIntegrationLibrary.Helpers;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolviRix.HH.Core.Models.Helpers
{
    public class EllevelCrypto
    {
        private const string Key = "PLACEHOLDER_AES_KEY_0123456789AB";
        private const string IV = "PLACEHOLDER_IV16";
        private readonly CipherMode Mode = CipherMode.CBC;
        private readonly int KeySize = 256;
        public Crypto crypt = new Crypto();

        public string EncryptAES(string plainText)
        {
            try
            {
                byte[] array;

                using (Aes aes = Aes.Create())
                {
                    aes.Mode = Mode;
                    aes.KeySize = KeySize;
                    aes.Key = Encoding.UTF8.GetBytes(Key);
                    aes.IV = Encoding.UTF8.GetBytes(IV);

                    // Create encryptor    
                    ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                    // Create MemoryStream    
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Create crypto stream using the CryptoStream class. This class is the key to encryption    
                        // and encrypts and decrypts data from any given stream. In this case, we will pass a memory stream    
                        // to encrypt    
                        using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            // Create StreamWriter and write data to a stream    
                            using (StreamWriter sw = new StreamWriter(cs))
                                sw.Write(plainText);
                            array = ms.ToArray();
                        }
                    }
                }

                // Return encrypted data    
                return Convert.ToBase64String(array);
            }
            catch (Exception e) { throw new Exception("Encryption Hata : " + e.Message, new Exception("R001")); }
        }

        public string DecryptAES(string cipherText)
        {
            try
            {
                string plaintext = null;

                // Convert secret text into a compatible byte array 
                byte[] buffer = Convert.FromBase64String(cipherText);

                // Create AES instance with key and IV    
                using (Aes aes = Aes.Create())
                {
                    aes.Mode = Mode;
                    aes.KeySize = KeySize;
                    aes.Key = Encoding.UTF8.GetBytes(Key);
                    aes.IV = Encoding.UTF8.GetBytes(IV);

                    // Create decryptor    
                    ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                    using (MemoryStream ms = new MemoryStream(buffer))
                    {
                        // Create CryptoStream class to decrypt the secret message using our decryptor object    
                        // and read from the memory stream which contains the secret data    
                        using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                        using (StreamReader sr = new StreamReader(cs))
                            plaintext = sr.ReadToEnd();
                    }
                }

                // Return plaintext message
                return plaintext;
            }
            catch (Exception) { throw new Exception("Decryption Hata", new Exception("R002")); }
        }
    }
}
