// Stub: stands in for Rebex.Net's IMAP client (Rebex mail, a paid library: Imap, SslMode, ImapFolder,
// ImapFolderCollection). Hands the work on to MailKit's ImapClient. Only the members that Ralvorix calls.
// The mail server is a host of its own: the helpdesk's e-mail settings name it (this machine when tried here).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;

namespace Rebex.Net
{
    public enum SslMode
    {
        None,
        Implicit
    }

    public class ImapFolder
    {
        internal ImapFolder(string name)
        {
            Name = name;
        }

        /// <summary>Full path of the folder on the server, as a folder setting names it.</summary>
        public string Name { get; private set; }
    }

    public class ImapFolderCollection : Collection<ImapFolder>
    {
    }

    public class Imap : IDisposable
    {
        private readonly ImapClient client = new ImapClient();

        /// <summary>Time-out of each server operation, in milliseconds.</summary>
        public int Timeout
        {
            get { return client.Timeout; }
            set { client.Timeout = value; }
        }

        public void Connect(string serverName, int serverPort, SslMode security)
        {
            client.Connect(serverName, serverPort, security == SslMode.Implicit ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
        }

        public void Login(string userName, string password)
        {
            client.Authenticate(userName, password);
        }

        public ImapFolderCollection GetFolderList()
        {
            var list = new ImapFolderCollection();
            foreach (IMailFolder folder in client.GetFolders(client.PersonalNamespaces[0], false).OrderBy(f => f.FullName))
                list.Add(new ImapFolder(folder.FullName));
            return list;
        }

        public bool FolderExists(string folderName)
        {
            try
            {
                return client.GetFolder(folderName) != null;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string folderName)
        {
            IMailFolder parent = client.GetFolder(client.PersonalNamespaces[0]);
            int cut = folderName.LastIndexOf(parent.DirectorySeparator);
            if (cut > 0)
                parent = client.GetFolder(folderName.Substring(0, cut));
            parent.Create(folderName.Substring(cut + 1), true);
        }

        public void Dispose()
        {
            if (client.IsConnected)
            {
                try { client.Disconnect(true); }
                catch (Exception) { }
            }
            client.Dispose();
        }
    }
}
