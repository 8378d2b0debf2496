/*
 * Runs the upload steps as separate FtpWebRequest calls that Request builds with the same
 * credentials, timeouts and connection group, so the framework can reuse one pooled connection and
 * Close can drop it as a unit. Login sends a working-directory query so a wrong login fails early.
 * ChangeDir checks a folder with a listing before storing it in uploadpath, and InDir puts that
 * folder in front of every later file name. Upload can resume by measuring the remote copy with
 * RemoteLength and appending from that offset. Failures surface as WebException, except where
 * RenameFile and RemoteLength catch them.
 */
using System;
using System.IO;
using System.Net;

namespace Upload
{
    // FTP session of the upload form, through the framework's FtpWebRequest.
    // Paths are relative to the folder the user signs in to; uploadpath is the current remote folder.
    public class FtpClient
    {
        /// <summary>
        /// Empty means the sign-in folder; ChangeDir sets it only after the listing succeeded.
        /// </summary>
        public string uploadpath = "";

        private string server;
        private NetworkCredential credentials;
        private int timeout;
        private int port;
        /// <summary>
        /// A new GUID per instance keeps this client's pooled connections apart from other
        /// instances, so Close touches only its own.
        /// </summary>
        private string group = Guid.NewGuid().ToString();

        public FtpClient(string server, string user, string password, int timeout, int port)
        {
            this.server = server;
            this.credentials = new NetworkCredential(user, password);
            this.timeout = timeout;
            this.port = port;
        }

        public void Login()
        {
            Send("", WebRequestMethods.Ftp.PrintWorkingDirectory);
        }

        public void ChangeDir(string dir)
        {
            // The trailing slash lists the folder itself; a missing folder throws here, before
            // uploadpath changes, so the previous folder stays current.
            Send(dir + "/", WebRequestMethods.Ftp.ListDirectory);
            uploadpath = dir;
        }

        public void Upload(string localFile, bool resume)
        {
            // LastIndexOfAny gives -1 when there is no separator, and +1 then keeps the whole
            // string; "C:\scans\a.tif" gives "a.tif".
            string name = localFile.Substring(localFile.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

            using (FileStream local = File.OpenRead(localFile))
            {
                long offset = resume ? RemoteLength(InDir(name)) : 0;
                // A remote copy longer than the local file cannot be its prefix, so the whole file
                // is sent again; with 10 local and 5 remote bytes, the offset stays 5 and only
                // bytes 5 to 9 are sent.
                if (offset > local.Length) { offset = 0; }

                local.Seek(offset, SeekOrigin.Begin);
                // A missing or empty remote file gives offset 0 and a plain upload.
                FtpWebRequest request = Request(InDir(name), offset > 0 ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile);
                using (Stream remote = request.GetRequestStream())
                {
                    local.CopyTo(remote);
                }
                // The transfer is confirmed only by this response, which throws if the server
                // refuses it.
                request.GetResponse().Close();
            }
        }

        public void RenameFile(string from, string to, bool overwrite)
        {
            if (overwrite)
            {
                // A failed delete, such as of a target that does not exist, is ignored so the
                // rename still runs.
                try { Send(InDir(to), WebRequestMethods.Ftp.DeleteFile); }
                catch (WebException) { }
            }
            FtpWebRequest request = Request(InDir(from), WebRequestMethods.Ftp.Rename);
            request.RenameTo = to;
            request.GetResponse().Close();
        }

        public void Close()
        {
            // Same host and port as Request builds, so the pooled connections of this group are
            // closed; later calls open new ones.
            ServicePointManager.FindServicePoint(new Uri("ftp://" + server + ":" + port + "/")).CloseConnectionGroup(group);
        }

        // Length of a remote file, 0 when it is missing. Counted by reading it: under Mono the
        // framework sends SIZE in ASCII mode, which servers such as pyftpdlib refuse.
        private long RemoteLength(string path)
        {
            try
            {
                using (WebResponse response = Request(path, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream remote = response.GetResponseStream())
                {
                    byte[] buffer = new byte[8192];
                    long length = 0;
                    int read;
                    // Bytes are summed in 8192-byte chunks; any WebException, such as for a
                    // missing file, gives 0 so Upload starts from the beginning.
                    while ((read = remote.Read(buffer, 0, buffer.Length)) > 0) { length += read; }
                    return length;
                }
            }
            catch (WebException) { return 0; }
        }

        private string InDir(string name)
        {
            // With uploadpath "AcArchive2" and name "a.tif" this gives "AcArchive2/a.tif".
            return uploadpath == "" ? name : uploadpath + "/" + name;
        }

        private FtpWebRequest Request(string path, string method)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + server + ":" + port + "/" + path);
            request.Method = method;
            request.Credentials = credentials;
            request.Timeout = timeout;
            // Both in milliseconds: Timeout covers waiting for a response, ReadWriteTimeout each
            // read or write on the data stream.
            request.ReadWriteTimeout = timeout;
            request.ConnectionGroupName = group;
            return request;
        }

        private void Send(string path, string method)
        {
            // For commands without a body; the response is closed at once to free the connection.
            Request(path, method).GetResponse().Close();
        }
    }
}
