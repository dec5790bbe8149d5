// Stand-in for the Xceed.Ftp library (no registry serves it), written from the project's callers:
// an FTP client that connects, logs in, lists, sends, receives, renames and deletes files and sends
// raw commands. It talks FTP for real through System.Net.FtpWebRequest: every call is one request to
// the server, made with the site, the user and the current folder kept here (a raw command goes over
// a control connection of its own). A server that cannot be reached fails with the error the request
// raises, one that refuses a request with FtpException; a call made before connecting or logging in
// fails with InvalidOperationException.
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
            // Asking the server for its folder from there checks that the folder exists before it
            // becomes the current one.
            using (var response = Send(WebRequestMethods.Ftp.PrintWorkingDirectory, target.EndsWith("/") ? target : target + "/"))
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

        // Sends the local file to the server under the remote name (from the current folder).
        public void SendFile(string localFileName, string remoteFileName)
        {
            EnsureLoggedIn();
            var request = Create(WebRequestMethods.Ftp.UploadFile, Combine(remoteFileName));
            using (var source = File.OpenRead(localFileName))
            using (var target = request.GetRequestStream())
            {
                source.CopyTo(target);
            }
            using (Respond(request))
            {
            }
        }

        // Every call is a request of its own, so there is no connection left to close: the client
        // only forgets the site and the user.
        public void Disconnect()
        {
            connected = false;
            credential = null;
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
            string source = Combine(remoteFileName);
            var request = Create(WebRequestMethods.Ftp.Rename, source);
            // The new name is given from the source's folder.
            request.RenameTo = RelativePath(source.Substring(0, source.LastIndexOf('/') + 1), Combine(newRemoteFileName));
            using (Respond(request))
            {
            }
        }

        // Sends a command as it is over a control connection of its own (logged in, in the current
        // folder). A reply of 400 or more fails with the server's reply text.
        public void SendCustomCommand(string command)
        {
            EnsureLoggedIn();
            string name = host;
            int port = 21;
            int colon = host.LastIndexOf(':');
            if (colon > 0)
            {
                name = host.Substring(0, colon);
                port = int.Parse(host.Substring(colon + 1));
            }

            using (var socket = new System.Net.Sockets.TcpClient(name, port))
            using (var stream = socket.GetStream())
            using (var reader = new StreamReader(stream, System.Text.Encoding.ASCII))
            using (var writer = new StreamWriter(stream, System.Text.Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                Expect(reader, 200, 399);
                writer.WriteLine("USER " + credential.UserName);
                if (Expect(reader, 200, 399) == 331)
                {
                    writer.WriteLine("PASS " + credential.Password);
                    Expect(reader, 200, 299);
                }
                writer.WriteLine("CWD " + currentFolder);
                Expect(reader, 200, 299);
                writer.WriteLine(command);
                Expect(reader, 100, 399);
                writer.WriteLine("QUIT");
            }
        }

        // Reads one reply (all its lines) and returns its code; a code outside the range fails.
        private static int Expect(StreamReader reader, int lowest, int highest)
        {
            string line = reader.ReadLine();
            if (line == null || line.Length < 3 || !int.TryParse(line.Substring(0, 3), out int code))
            {
                throw new WebException("The FTP server sent no valid reply.", WebExceptionStatus.ProtocolError);
            }
            string text = line;
            if (line.Length > 3 && line[3] == '-')
            {
                string end = line.Substring(0, 3) + " ";
                while ((line = reader.ReadLine()) != null && !line.StartsWith(end))
                {
                }
                text = line ?? text;
            }
            if (code < lowest || code > highest)
            {
                throw new FtpException("The FTP server replied: " + text, null);
            }
            return code;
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

        // The path of a file as seen from a folder (both from the login folder), with ".." for each
        // folder to go up.
        private static string RelativePath(string fromFolder, string path)
        {
            var from = fromFolder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var to = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            int common = 0;
            while (common < from.Length && common < to.Length - 1 && from[common] == to[common])
            {
                common++;
            }
            var parts = new System.Collections.Generic.List<string>();
            for (int i = common; i < from.Length; i++)
            {
                parts.Add("..");
            }
            for (int i = common; i < to.Length; i++)
            {
                parts.Add(to[i]);
            }
            return string.Join("/", parts);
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
            return Respond(Create(method, path));
        }

        private static FtpWebResponse Respond(FtpWebRequest request)
        {
            try
            {
                return (FtpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is FtpWebResponse refusal)
            {
                throw new FtpException(refusal.StatusDescription, ex);
            }
        }
    }
}
