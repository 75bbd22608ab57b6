/*
 * Encrypts strings with AES into Base64 and back, deriving both key and IV from a fixed passphrase
 * and salt, and also offers a SHA-256 hash helper. Encrypt and Decrypt must stay mirror images:
 * same text encoding, same derivation, and the same order of taking key bytes and then IV bytes.
 * Otherwise ciphertext stored by one cannot be read by the other.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Fenrarel
{
    public static class EncryptionHelper
    {
        internal static string Encrypt(string clearText)
        {
            string EncryptionKey = "<ENCRYPTION_KEY>";
            // UTF-16 bytes are encrypted, so Decrypt must decode with Encoding.Unicode as well.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                // PBKDF2 with this constructor's defaults (1000 iterations, HMAC-SHA1) turns the
                // passphrase and salt into a byte stream.
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x01, 0x02, 0x03, 
            0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c});
                // The first 32 derived bytes become the AES-256 key and the next 16 the IV.
                // Swapping these two calls changes both values.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the CryptoStream writes the final padded block; reading ms
                        // before this would miss the end of the ciphertext. ToArray still works on
                        // the closed MemoryStream.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }

        internal static string Decrypt(string cipherText)
        {
            string EncryptionKey = "<ENCRYPTION_KEY>";
            // Turns spaces back into '+' to restore Base64 text whose '+' characters arrived as
            // spaces. Text that is still not valid Base64 makes FromBase64String throw.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x00, 0x01, 0x02, 0x03, 
            0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }

        /// <summary>
        /// Hashes the ASCII bytes of the input with SHA-256, then decodes the 32 hash bytes as
        /// ASCII, so each byte above 127 becomes '?'. Non-ASCII input characters also become '?'
        /// before hashing.
        /// </summary>
        internal static string Encryptonly(string inputString)
        {
            var data = Encoding.ASCII.GetBytes(inputString);
            data = new System.Security.Cryptography.SHA256Managed().ComputeHash(data);
            var hash = System.Text.Encoding.ASCII.GetString(data);

            return hash;
        }
        internal static char[] charsp ={ 'A', 'd', 'm', 'i', 'n' };
    }
}
