/*
 * Encrypts a text with AES and returns one Base64 string holding a fresh random 16-byte IV
 * followed by the ciphertext, and decrypts such strings with the same key. The public Encrypt and
 * Decrypt wrap the private static stream-based helpers: Encrypt generates the IV and prepends it,
 * and Decrypt splits the decoded bytes back into IV and ciphertext. The key and a hash number are
 * fixed at construction, and Decrypt refuses to run unless the caller passes that same hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace GARTATRO
{
    /// <summary>
    /// This class is a helper class for password encoding. Each encryption uses a new random IV,
    /// which is stored in the beginning of the encoded string together with the encrypted password.
    /// </summary>
    internal sealed class EncryptedStringBuilder : CredentialCipher
    {
        /// <summary>
        /// AES key used by every call on this instance; its length must be one AES accepts (16, 24
        /// or 32 bytes), or setting it on the algorithm fails.
        /// </summary>
        readonly byte[] encryptionKey;
        /// <summary>
        /// Callers must present this value to Decrypt; a mismatch throws before any decryption.
        /// </summary>
        public readonly int HashCode;
        public EncryptedStringBuilder(byte[] key, int hash)
        {
            encryptionKey = key;
            HashCode = hash;
        }

        /// <summary>
        /// Writes the text through a StreamWriter into a CryptoStream with PKCS7 padding, so the
        /// output is always a whole number of 16-byte blocks, including 16 bytes for an empty
        /// string.
        /// </summary>
        private static byte[] Encrypt(string PlainText, byte[] IV, byte[] Key)
        {
            if (PlainText == null) throw new ArgumentNullException("Text");
            if (Key == null || Key.Length <= 0) throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0) throw new ArgumentNullException("IV");
            byte[] encrypted;
            using (Aes aesAlg = new AesCryptoServiceProvider() { Key = Key, IV = IV, Padding = PaddingMode.PKCS7 })
            {
                ICryptoTransform encryptor = aesAlg.CreateEncryptor();
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    using (var streamWriter = new StreamWriter(cryptoStream))
                        streamWriter.Write(PlainText);
                    // Read only after the CryptoStream is disposed, since disposing writes the
                    // final padded block; reading inside the inner using would lose it.
                    encrypted = memoryStream.ToArray();
                }
            }

            return encrypted;
        }

        /// <summary>
        /// Reverses the private Encrypt: the key and IV must match those used to encrypt, otherwise
        /// padding removal fails or garbage text is returned.
        /// </summary>
        private static string Decrypt(byte[] Encrypted, byte[] Key, byte[] IV)
        {
            if (Encrypted == null || Encrypted.Length <= 0) throw new ArgumentNullException("Encrypted");
            if (Key == null || Key.Length <= 0) throw new ArgumentNullException("Key");
            if (IV == null || IV.Length <= 0) throw new ArgumentNullException("IV");
            string plaintext;
            using (Aes aesAlg = new AesCryptoServiceProvider() { Key = Key, IV = IV, Padding = PaddingMode.PKCS7 })
            {
                ICryptoTransform decryptor = aesAlg.CreateDecryptor();
                using (MemoryStream memoryStream = new MemoryStream(Encrypted))
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                using (var streamReader = new StreamReader(cryptoStream))
                    plaintext = streamReader.ReadToEnd();
            }
            return plaintext;
        }

        /// <summary>
        /// Example: a 5-character ASCII text gives 5 UTF-8 bytes, padded to 16, plus the 16-byte IV
        /// makes 32 bytes, which is 44 Base64 characters.
        /// </summary>
        public string Encrypt(string PlainText)
        {
            byte[] IV = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(IV);
            byte[] encrypted = Encrypt(PlainText, IV, encryptionKey);

            List<byte> keyAndPass = new List<byte>();
            keyAndPass.AddRange(IV);
            keyAndPass.AddRange(encrypted);
            return Convert.ToBase64String(keyAndPass.ToArray());
        }

        /// <summary>
        /// A null KeyHash never equals HashCode, so it always throws; an empty or null Encoded
        /// returns "" before that check.
        /// </summary>
        public string Decrypt(string Encoded, int? KeyHash)
        {
            if (string.IsNullOrEmpty(Encoded)) return "";
            if (HashCode != KeyHash) throw new Exception("Invalid key hash: " + KeyHash);
            byte[] encoded = Convert.FromBase64String(Encoded);
            // Despite its name, this local buffer receives the first 16 bytes, which are the IV,
            // and shadows the field holding the real key.
            byte[] encryptionKey = new byte[16];
            if (encoded.Length < encryptionKey.Length) throw new ArgumentException("Encoded password too short");
            Array.Copy(encoded, encryptionKey, encryptionKey.Length);

            // If the input is exactly 16 bytes this array is empty and the private Decrypt throws
            // ArgumentNullException.
            byte[] savedEncrypted = new byte[encoded.Length - encryptionKey.Length];
            Array.Copy(encoded, encryptionKey.Length, savedEncrypted, 0, savedEncrypted.Length);
            return Decrypt(savedEncrypted, this.encryptionKey, encryptionKey);
        }
    }
}
