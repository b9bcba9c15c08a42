namespace GARTATRO
{
    /// <summary>
    /// Encrypts and decrypts stored credential passwords (CredentialEncryption hands one out;
    /// EncryptedStringBuilder is the AES implementation). Decrypt checks the key hash the password was stored with.
    /// </summary>
    public interface CredentialCipher
    {
        string Encrypt(string PlainText);
        string Decrypt(string Encoded, int? KeyHash);
    }
}
