// Stand-in for the RemObjects Internet Pack FTP client (not available here): the members 005
// calls, doing real FTP through System.Net.FtpWebRequest. Each command is one request on the
// server's address; the client keeps the current directory and the listing.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace RemObjects.InternetPack
{
    public class Connection
    {
        public bool TimeoutEnabled { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int Timeout { get; set; }
    }
}

namespace RemObjects.InternetPack.Ftp
{
    public class FtpException : Exception
    {
        public FtpException(string message)
            : base(message)
        {
        }
    }

    public class FtpListingItem
    {
        public string FileName { get; set; }
        public long Size { get; set; }
        public bool Directory { get; set; }
    }

    public class FtpClient : IDisposable
    {
        private string katalog = "/";

        public FtpClient()
        {
            Port = 21;
            CurrentConnection = new Connection();
            CurrentDirectoryContents = new ArrayList();
        }

        public IPAddress HostAddress { get; set; }
        public string HostName { get; set; }
        public int Port { get; set; }
        public string Account { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Passive { get; set; }
        public bool Connected { get; private set; }
        public Connection CurrentConnection { get; private set; }
        public ArrayList CurrentDirectoryContents { get; private set; }

        private string Host
        {
            get { return HostAddress != null ? HostAddress.ToString() : HostName; }
        }

        /// <summary>
        /// Connects to the server; refused or unreachable throws.
        /// </summary>
        public void Open()
        {
            // Here Open only checks that a TCP connection to the port succeeds and closes it at
            // once. The library keeps that connection as its FTP control channel. No greeting is
            // read and no credentials are checked until the first command.
            using (TcpClient tcp = new TcpClient())
                tcp.Connect(Host, Port);
            Connected = true;
        }

        private FtpWebResponse Wykonaj(string metoda, string nazwa, Action<FtpWebRequest> zapytanie)
        {
            if (!Connected)
                throw new FtpException("Not connected.");
            string sciezka = nazwa == null ? katalog : (nazwa.StartsWith("/") ? nazwa : katalog.TrimEnd('/') + "/" + nazwa);
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create("ftp://" + Host + ":" + Port + "/%2F" + Uri.EscapeUriString(sciezka.TrimStart('/')));
            req.Method = metoda;
            req.Credentials = new NetworkCredential(UserName, Password);
            req.UsePassive = Passive;
            req.UseBinary = true;
            req.KeepAlive = false;
            if (CurrentConnection.TimeoutEnabled && CurrentConnection.Timeout > 0)
                req.Timeout = req.ReadWriteTimeout = CurrentConnection.Timeout * 1000;
            if (zapytanie != null)
                zapytanie(req);
            try
            {
                return (FtpWebResponse)req.GetResponse();
            }
            catch (WebException ex)
            {
                throw new FtpException(ex.Message);
            }
        }

        public void Login()
        {
            Wykonaj(WebRequestMethods.Ftp.PrintWorkingDirectory, null, null).Close();
        }

        /// <summary>
        /// The new directory is checked by listing it, not by the CWD command the library sends. On
        /// failure the previous directory is restored before the exception goes on.
        /// </summary>
        public void ChangeDirectory(string directory)
        {
            string nowy = directory.StartsWith("/") ? directory : katalog.TrimEnd('/') + "/" + directory;
            string poprzedni = katalog;
            katalog = nowy.TrimEnd('/') + "/";
            try
            {
                Wykonaj(WebRequestMethods.Ftp.ListDirectory, null, null).Close();
            }
            catch
            {
                katalog = poprzedni;
                throw;
            }
        }

        /// <summary>
        /// Reads the current directory's listing (Unix "ls -l" lines) into CurrentDirectoryContents.
        /// </summary>
        public void List()
        {
            CurrentDirectoryContents = new ArrayList();
            using (FtpWebResponse odp = Wykonaj(WebRequestMethods.Ftp.ListDirectoryDetails, null, null))
            using (StreamReader sr = new StreamReader(odp.GetResponseStream()))
            {
                string linia;
                while ((linia = sr.ReadLine()) != null)
                {
                    Match m = Regex.Match(linia, @"^([d\-l])\S*\s+\S+\s+\S+\s+\S+\s+(\d+)\s+\S+\s+\S+\s+\S+\s(.+)$");
                    if (!m.Success)
                        continue;
                    FtpListingItem item = new FtpListingItem();
                    item.Directory = m.Groups[1].Value == "d";
                    item.Size = long.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                    item.FileName = m.Groups[3].Value;
                    CurrentDirectoryContents.Add(item);
                }
            }
        }

        public void Retrieve(string fileName, long size, Stream destination)
        {
            using (FtpWebResponse odp = Wykonaj(WebRequestMethods.Ftp.DownloadFile, fileName, null))
            using (Stream zrodlo = odp.GetResponseStream())
                zrodlo.CopyTo(destination);
        }

        public void Store(string fileName, Stream source)
        {
            Wykonaj(WebRequestMethods.Ftp.UploadFile, fileName, req =>
            {
                using (Stream cel = req.GetRequestStream())
                    source.CopyTo(cel);
            }).Close();
        }

        public void Delete(string fileName)
        {
            Wykonaj(WebRequestMethods.Ftp.DeleteFile, fileName, null).Close();
        }

        /// <summary>
        /// Quit, Close and Dispose only clear the flag in this stub, and no QUIT command is sent.
        /// Each request already closes its own connection, because KeepAlive is off.
        /// </summary>
        public void Quit()
        {
            Connected = false;
        }

        public void Close()
        {
            Connected = false;
        }

        public void Dispose()
        {
            Connected = false;
        }
    }
}
