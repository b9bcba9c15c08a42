/*
 * Encrypts or decrypts the connectionStrings section of the application's web.config so that its
 * state matches the DoNotEncryptConnectionstring app setting; nothing happens if the file is not
 * found.
 */
using System;
using System.Configuration;
using System.Web;
using System.IO;

namespace GARTATRO
{
    public static class PasswordChanger
    {
        public static void EncryptConnectionString()
        {
            string path = Path.GetDirectoryName(HttpContext.Current.Server.MapPath("~")) + "\\web.config";
            bool noEncrypt = false;

            if (File.Exists(path))
            {
                // Any exception inside this block, for example when the file cannot be saved, is
                // swallowed, so the method returns normally whether or not the section was
                // changed.
                try
                {
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = path;
                    Configuration webConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                    // The flag is read from the running application's settings, not from the
                    // mapped file; only the exact value "1" turns encryption off, and any other
                    // value or a missing key leaves it on.
                    if (System.Configuration.ConfigurationManager.AppSettings["DoNotEncryptConnectionstring"] != null && System.Configuration.ConfigurationManager.AppSettings["DoNotEncryptConnectionstring"] == "1")
                    {
                        noEncrypt = true;
                    }

                    ConnectionStringsSection conStringsSection = webConfig.GetSection("connectionStrings") as ConnectionStringsSection;

                    // Only two of the four cases change the file: a protected section with
                    // encryption off is decrypted, and an unprotected one with encryption on is
                    // encrypted with the DPAPI-based provider; each change is written back by
                    // Save.
                    if (conStringsSection != null)
                    {
                        // If encrypted and encryption is disabled, decrypt section
                        if (conStringsSection.SectionInformation.IsProtected)
                        {
                            if (noEncrypt == true)
                            {
                                conStringsSection.SectionInformation.UnprotectSection();
                                webConfig.Save();
                            }
                        }
                        else
                        {
                            if (noEncrypt == false)
                            {
                                conStringsSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                                webConfig.Save();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                
            }  
               
            
            
        }
    }
}
