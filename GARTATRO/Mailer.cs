using System.Web;

namespace GARTATRO
{
    /// <summary>Mail passwords as the helpdesk stores them: encrypted with the site's credential key (as AddEmailAccount does).</summary>
    public static class Mailer
    {
        public static string EncryptString(string password)
        {
            if (string.IsNullOrEmpty(password)) return "";
            return ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).GetCipher().Encrypt(password);
        }
    }
}
