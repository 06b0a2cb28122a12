/*
 * Encrypt and Decrypt both get their cipher from CreateKey, so text encrypted with one set of
 * passphrase, salt, hash name, iteration count, init vector and key size decrypts only with
 * exactly the same set. String2Hex and Hex2String are separate from the cipher and turn text into
 * two hex digits per character and back.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DataToolsPDC
{
    // Symmetric text encryption shared by the gateway programs: key bytes derived from
    // passphrase, salt, hash name and iterations (PasswordDeriveBytes), Rijndael in CBC mode
    // with the 16-character init vector, result in Base64.
    public static class Security
    {
        /// <summary>
        /// UTF-8 bytes go through an encrypting CryptoStream into the MemoryStream and come back as
        /// Base64; any UTF-8 text, including an empty string, gives a padded block.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (RijndaelManaged symmetricKey = CreateKey(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The inner using must close before ToArray is called, because disposing the
                // CryptoStream writes the final padded block; reading the MemoryStream earlier
                // would drop the last block.
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, symmetricKey.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                }
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // Convert.FromBase64String throws FormatException on text that is not Base64, before
            // any key is built.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            using (RijndaelManaged symmetricKey = CreateKey(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize))
            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, symmetricKey.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string String2Hex(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                // X2 sets a minimum of two digits, so 'A' becomes 41, but a character above 0xFF
                // yields three or four digits, which Hex2String does not read back.
                sb.Append(((int)c).ToString("X2"));
            }
            return sb.ToString();
        }

        public static string Hex2String(string hex)
        {
            StringBuilder sb = new StringBuilder();
            // Reads the string in pairs; with an odd length the last digit is ignored, so 414
            // gives A.
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                sb.Append((char)Convert.ToInt32(hex.Substring(i, 2), 16));
            }
            return sb.ToString();
        }

        private static RijndaelManaged CreateKey(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            // keySize is in bits and RijndaelManaged accepts only 128, 192 or 256, giving 16, 24
            // or 32 key bytes; any other size throws here.
            symmetricKey.Key = password.GetBytes(keySize / 8);
            // The IV is the ASCII bytes of initVector, and Rijndael's default 128-bit block needs
            // exactly 16 of them, otherwise this assignment throws CryptographicException.
            symmetricKey.IV = Encoding.ASCII.GetBytes(initVector);
            return symmetricKey;
        }
    }
}
