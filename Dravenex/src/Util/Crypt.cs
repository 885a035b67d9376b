/*
 * Converts a string to Base64 DES ciphertext and back using the caller's key and IV. The text is
 * handled as UTF-8 bytes, and the provider's default mode and padding apply. DecryptUsingDES
 * reverses EncryptUsingDES only when it gets the same key and vector.
 */
namespace Dravenex.Util
{
    using System;
    using System.Text;
    using System.Security.Cryptography;
    using System.IO;

    public class Crypt
    {
        public static string EncryptUsingDES(byte[] key, byte[] vector, string value)
        {
            DES des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, vector), CryptoStreamMode.Write);
            byte[] inputByteArray = (new UTF8Encoding()).GetBytes(value);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block. For example, 5 UTF-8 bytes become 8
            // cipher bytes and 12 Base64 characters, and 8 bytes become 16.
            cs.FlushFinalBlock();
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        public static string DecryptUsingDES(byte[] key, byte[] vector, string value)
        {
            using (DES des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, vector), CryptoStreamMode.Write))
            {
                // Text that is not valid Base64 throws FormatException here, before any decryption
                // starts.
                byte[] inputByteArray = Convert.FromBase64String(value);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                cs.Close();
                // MemoryStream.ToArray still returns the buffer after the stream is closed, so
                // reading it after cs.Close() is valid.
                return (new UTF8Encoding()).GetString(ms.ToArray());
            }
        }
    }
}
