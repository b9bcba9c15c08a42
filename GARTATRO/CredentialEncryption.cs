using System;
using System.IO;
using System.Security.Cryptography;

namespace GARTATRO
{
    /// <summary>
    /// The key that stored credentials (scanning credentials, mailbox, proxy and share passwords) are encrypted with,
    /// shared with the scanning service: the key file Key/Encryption.txt beside the website's folder (base64);
    /// a new random key is written there when there is none. Each stored password keeps the hash of the key it was
    /// encrypted with (the KeyHash columns), compared with credentialEncryptionHash. One instance lives in
    /// Application["CredentialEncryption"].
    /// </summary>
    public class CredentialEncryption
    {
        private static readonly string KeyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Key", "Encryption.txt");
        private CredentialCipher cipher;

        /// <summary>The hash of the current key (null when there is no key).</summary>
        public int? credentialEncryptionHash { get; private set; }

        public CredentialEncryption()
        {
            Refresh();
        }

        /// <summary>
        /// Reads the key again (after the encryption settings changed).
        /// </summary>
        public void Refresh()
        {
            try
            {
                byte[] key;
                if (File.Exists(KeyFile))
                {
                    key = Convert.FromBase64String(File.ReadAllText(KeyFile).Trim());
                }
                else
                {
                    key = new byte[32];
                    using (var rng = new RNGCryptoServiceProvider())
                    {
                        rng.GetBytes(key);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(KeyFile));
                    File.WriteAllText(KeyFile, Convert.ToBase64String(key));
                }

                int hash;
                using (var sha = SHA256.Create())
                {
                    hash = BitConverter.ToInt32(sha.ComputeHash(key), 0);
                }
                cipher = new EncryptedStringBuilder(key, hash);
                credentialEncryptionHash = hash;
            }
            catch (Exception ex)
            {
                cipher = null;
                credentialEncryptionHash = null;
                ErrorLogging.LogToFile(ex, "CredentialEncryption");
            }
        }

        /// <summary>
        /// Encrypts and decrypts passwords with the current key.
        /// </summary>
        public CredentialCipher GetCipher()
        {
            if (cipher == null)
            {
                throw new InvalidOperationException("No credential encryption key could be read or written (" + KeyFile + ").");
            }
            return cipher;
        }
    }
}
