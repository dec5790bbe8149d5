// Stand-in for the Xceed.Ftp library (no registry serves it), written from the project's callers:
// an FTP client that connects, logs in, lists, sends, receives, renames and deletes files and sends
// raw commands. It talks FTP for real through System.Net.FtpWebRequest: every call is one request to
// the server, made with the site, the user and the current folder kept here. A server that cannot
// be reached or refuses fails with the WebException the request raises; a call made before
// connecting or logging in fails with InvalidOperationException.
using System;
using System.IO;
using System.Net;

namespace Xceed.Ftp
{
    public class FtpClient
    {
        private string host;
        private NetworkCredential credential;
        private string currentFolder = "/";
        private bool connected;

        // Passive transfers make the client open the data connection; otherwise the server does.
        public bool PassiveTransfer { get; set; } = true;

        public bool Connected
        {
            get { return connected; }
        }

        // Opens the control connection to the host (name or "host:port"), which proves it is
        // reachable; a host that does not answer raises the socket's error.
        public void Connect(string hostName)
        {
            if (string.IsNullOrEmpty(hostName))
            {
                throw new ArgumentNullException(nameof(hostName));
            }

            string name = hostName.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? hostName.Substring(6).TrimEnd('/') : hostName;
            int port = 21;
            int colon = name.LastIndexOf(':');
            if (colon > 0 && int.TryParse(name.Substring(colon + 1), out int p))
            {
                port = p;
                name = name.Substring(0, colon);
            }

            using (var socket = new System.Net.Sockets.TcpClient())
            {
                socket.Connect(name, port);
            }

            host = port == 21 ? name : name + ":" + port;
            currentFolder = "/";
            connected = true;
        }

        // Logs in by asking the server for its current folder with these credentials.
        public void Login(string userName, string password)
        {
            EnsureConnected();
            credential = new NetworkCredential(userName, password);
            using (var response = Send(WebRequestMethods.Ftp.PrintWorkingDirectory, currentFolder))
            {
            }
        }

        public void ChangeCurrentFolder(string folder)
        {
            EnsureLoggedIn();
            string target = Combine(folder);
            // Listing the folder checks that it exists before it becomes the current one.
            using (var response = Send(WebRequestMethods.Ftp.ListDirectory, target.EndsWith("/") ? target : target + "/"))
            {
            }
            currentFolder = target;
        }

        // The folder listing as the server sends it, one line an entry. With names only, only the
        // entries' names.
        public StringList GetRawFolderContents(bool namesOnly)
        {
            EnsureLoggedIn();
            var list = new StringList();
            string folder = currentFolder.EndsWith("/") ? currentFolder : currentFolder + "/";
            using (var response = Send(namesOnly ? WebRequestMethods.Ftp.ListDirectory : WebRequestMethods.Ftp.ListDirectoryDetails, folder))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0)
                    {
                        list.Add(line);
                    }
                }
            }
            return list;
        }

        public void ReceiveFile(string remoteFileName, string localFileName)
        {
            EnsureLoggedIn();
            using (var response = Send(WebRequestMethods.Ftp.DownloadFile, Combine(remoteFileName)))
            using (var source = response.GetResponseStream())
            using (var target = File.Create(localFileName))
            {
                source.CopyTo(target);
            }
        }

        // Sends the local file to the current folder under its own name.
        public void SendFile(string localFileName)
        {
            EnsureLoggedIn();
            var request = Create(WebRequestMethods.Ftp.UploadFile, Combine(Path.GetFileName(localFileName)));
            using (var source = File.OpenRead(localFileName))
            using (var target = request.GetRequestStream())
            {
                source.CopyTo(target);
            }
            using (request.GetResponse())
            {
            }
        }

        public void DeleteFile(string remoteFileName)
        {
            EnsureLoggedIn();
            using (var response = Send(WebRequestMethods.Ftp.DeleteFile, Combine(remoteFileName)))
            {
            }
        }

        public void RenameFile(string remoteFileName, string newRemoteFileName)
        {
            EnsureLoggedIn();
            var request = Create(WebRequestMethods.Ftp.Rename, Combine(remoteFileName));
            request.RenameTo = newRemoteFileName;
            using (request.GetResponse())
            {
            }
        }

        // A raw command: the first word is the FTP verb, the rest its argument (a path relative to
        // the current folder, as FtpWebRequest sends it).
        public void SendCustomCommand(string command)
        {
            EnsureLoggedIn();
            string text = (command ?? string.Empty).Trim();
            int space = text.IndexOf(' ');
            string verb = space < 0 ? text : text.Substring(0, space);
            string argument = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
            using (var response = Send(verb.ToUpperInvariant(), Combine(argument)))
            {
            }
        }

        private void EnsureConnected()
        {
            if (!connected)
            {
                throw new InvalidOperationException("Not connected to an FTP server.");
            }
        }

        private void EnsureLoggedIn()
        {
            EnsureConnected();
            if (credential == null)
            {
                throw new InvalidOperationException("Not logged in.");
            }
        }

        private string Combine(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return currentFolder;
            }
            if (path.StartsWith("/"))
            {
                return path;
            }
            return (currentFolder.EndsWith("/") ? currentFolder : currentFolder + "/") + path;
        }

        private FtpWebRequest Create(string method, string path)
        {
            var request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + host + "/" + path.TrimStart('/')));
            request.Method = method;
            request.Credentials = credential ?? new NetworkCredential("anonymous", "anonymous@");
            request.UsePassive = PassiveTransfer;
            request.UseBinary = true;
            request.KeepAlive = false;
            return request;
        }

        private FtpWebResponse Send(string method, string path)
        {
            return (FtpWebResponse)Create(method, path).GetResponse();
        }
    }
}
