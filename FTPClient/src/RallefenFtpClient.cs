/*
 * Wraps FtpWebRequest in a client that keeps a server address, credentials, transfer options and a
 * current remote folder, and runs one FTP command per call. Every operation builds its URL the
 * same way, from Host with its trailing slash trimmed, then RemotePath, then the file or folder
 * name, and passes it to CreateRequest for a fresh request. Upload, Download and Append report
 * progress through events: Connected, then Transferring per chunk, then TransferFinished and
 * Disconnected on success, or TransferFailed before the exception is rethrown. Listing, size,
 * rename, delete and directory calls simply await the reply and return its data or true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

namespace FTPClient
{
    public class RallefenFtpClient
    {
        #region Events
        /// <summary>
        /// 与FTP服务器连接后触发的委托
        /// </summary>
        public delegate void ConnectedHandler();
        /// <summary>
        /// 正在与FTP服务器传输数据时触发委托
        /// </summary>
        public delegate void TransferringHandler(long BytesTransferred, long BytesTotal);
        /// <summary>
        /// 与FTP服务器传输数据失败时触发委托
        /// </summary>
        public delegate void TransferFailedHandler(Int16 ErrorCode, string ErrorMessage);
        /// <summary>
        /// 与FTP服务器传输数据完成时触发委托
        /// </summary>
        public delegate void TransferFinishedHandler(string filePath);
        /// <summary>
        /// 断开与FTP服务器连接时触发的委托
        /// </summary>
        public delegate void DisconnectedHandler();

        public delegate void TransferFinishedHandlerGetStream(string fileName, Stream stream, long filesize);
        

        /// <summary>
        /// Each event starts with an empty handler, so the transfer methods can raise them without
        /// checking for subscribers.
        /// </summary>
        public event ConnectedHandler Connected = delegate { };
        public event TransferringHandler Transferring = delegate { };
        public event TransferFailedHandler TransferFailed = delegate { };
        public event TransferFinishedHandler TransferFinished = delegate { };
        public event DisconnectedHandler Disconnected = delegate { };
        public event TransferFinishedHandlerGetStream TransferFinishedGetStream = delegate { };

        public delegate void DownLoadFinishedHandler(string fileName);

        public event DownLoadFinishedHandler DownLoadFinished = delegate { };

        public delegate void DownLoadLengthHandler(int len);

        public event DownLoadLengthHandler DownLoadLength = delegate { };

        #endregion


        /// <summary>
        /// Proxy and enableSsl are copied into every request that CreateRequest builds; enableSsl
        /// has no setter, so only the constructor decides it.
        /// </summary>
        private IWebProxy proxy = null;       
        private bool enableSsl = false;

        /// <summary>
        /// Uses no proxy, plain FTP, binary mode and passive mode.
        /// </summary>
        public RallefenFtpClient(string host, string userId, string password, int port)
            : this(host, userId, password, port, null, false, true, true)
        {

        }
        public RallefenFtpClient(string host, string userId, string password, int port, IWebProxy proxy, bool enableSsl, bool useBinary, bool usePassive)
        {
            this.userId = userId;
            this.password = password;
            if (host.ToLower().StartsWith("ftp://"))
                this.host = host;
            else
                this.host = "ftp://" + host;
            this.port = port;
            this.proxy = proxy;
            this.enableSsl = enableSsl;
            this.useBinary = useBinary;
            this.usePassive = usePassive;
        }

        #region Properties

        private string host = string.Empty;
        public string Host
        {
            get
            {
                // The constructor always stores a non-null host when given one, so the null branch
                // matters only if the field is reset elsewhere.
                return host == null ? string.Empty : host;
            }
        }

        private string userId = string.Empty;
        public string UserId
        {
            get
            {
                return userId;
            }
        }

        private string password = string.Empty;
        public string Password
        {
            get
            {
                return password;
            }
        }

        public IWebProxy Proxy
        {
            get
            {
                return proxy;
            }
            set
            {
                proxy = value;
            }
        }

        /// <summary>
        /// Port is applied to each request URI in CreateRequest, replacing any port written into
        /// the host string.
        /// </summary>
        private int port = 21;
        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }

        public bool EnableSsl
        {
            get
            {
                return enableSsl;
            }
        }

        private bool usePassive = true;

        /// <summary>
        /// 是否使用被动连接，默认为 true。
        /// 使用被动连接，是由客户端向服务器发起连接，建立传输数据通道；否则则是由服务端向客户端发起连接
        /// </summary>
        public  bool UsePassive
        {
            get
            {
                return usePassive;
            }
            set
            {
                usePassive = value;
            }
        }

        private bool useBinary = true;

        /// <summary>
        /// 传输文件时是否使用二进制传输，默认为 true。
        /// 使用二进制传输，用于传输压缩文件、exe文件等非纯文本文件。
        /// 使用ASCII传输模式，是用于传输纯文本格式文件，如 txt、cs 等文档。
        /// ASCII模式传输，可自动切换操作系统的换行格式，比如在 UNIX 系统中，换行符为 LF，而在 Windows 中，换行符为 CR LF。
        /// </summary>
        public  bool UseBinary
        {
            get
            {
                return useBinary;
            }
            set
            {
                useBinary = value;
            }
        }

        /// <summary>
        /// RemotePath always starts and ends with a slash, so appending a bare file name to it
        /// gives a full path.
        /// </summary>
        private string remotePath = "/";
        public  string RemotePath
        {
            get
            {
                return remotePath;
            }
            set
            {
                // Null, empty and "/" all become the root; otherwise outer slashes are stripped
                // and replaced by one on each side, so "in/2020/" and "/in/2020" both become
                // "/in/2020/".
                string val = "/";
                if (!string.IsNullOrEmpty(value)&&value!="/")
                { 
                    val = "/" +value.TrimStart('/').TrimEnd('/') + "/";
                }
                this.remotePath = val;
            }
        }

        #endregion

        /// <summary>
        /// 根据指定的FTP服务器资源标识符和请求类型创建一个用于向FTP服务器发出请求的对象
        /// </summary>
        /// <param name="url">要连接的FTP服务器资源标识符</param>
        /// <param name="method">FTP服务器请求的类型，FtpWebRequest.Method对应的属性</param>
        /// <returns>FtpWebRequest 对象</returns>
        private FtpWebRequest CreateRequest(string url, string method)
        {
            // UriBuilder sets the port on the parsed URL, so the Port property wins over a port
            // inside Host.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new UriBuilder(url) { Port = port }.Uri);
            request.Credentials = new NetworkCredential(userId, password);
            request.Proxy = this.proxy;
            // With KeepAlive off, the control connection is closed after the reply, so each public
            // method logs in again with these credentials.
            request.KeepAlive = false;
            request.UseBinary = useBinary;
            request.UsePassive = usePassive;
            request.EnableSsl = this.enableSsl;
            request.Method = method;
            return request;
        }

        // ErrorCode is the FTP status code of the server's reply, or -1 when there is none.
        private void OnTransferFailed(Exception ex)
        {
            // The cast yields null for exceptions that are not WebException, or whose response is
            // not an FTP one, and that selects the -1 code.
            FtpWebResponse response = (ex as WebException)?.Response as FtpWebResponse;
            TransferFailed(response == null ? (short)-1 : (short)response.StatusCode, ex.Message);
        }

        public bool TextSet(string str)
        {
            bool result = false;
            WebRequest req= WebRequest.Create(str);
            req.Method = "GET";
            using (WebResponse resp = req.GetResponse())
            {
                Console.WriteLine("111111111111111111");
            }
            return result;
        }

        /// <summary>
        /// 上传文件 
        /// </summary>
        /// <param name="localFile">本地文件</param>
        /// <param name="remoteFileName">远程文件名</param>
        /// <returns>true 上传成功，false 上传失败</returns>
        public bool Upload(FileInfo localFile, string remoteFileName)
        {
            // The method either returns true after the whole file is sent or throws, because any
            // failure inside the try is rethrown and a missing file throws below.
            bool uploaded = false;
            if (localFile.Exists)
            {
                string url = this.Host.TrimEnd('/') + this.RemotePath + remoteFileName;
                try
                {
                    // GetRequestStream opens the connection and starts the STOR command, so
                    // Connected fires only after the server accepted the upload.
                    using (Stream requestStream = CreateRequest(url, WebRequestMethods.Ftp.UploadFile).GetRequestStream())
                    {
                        Connected();
                        using (FileStream fs = localFile.OpenRead())
                        { 
                            // The file is copied in 4096-byte chunks; for a 10000-byte file,
                            // Transferring receives (4096, 10000), (8192, 10000) and (10000,
                            // 10000).
                            byte[] buffer = new byte[4096];
                            int readLength = fs.Read(buffer, 0, buffer.Length);
                            while (readLength > 0)
                            {
                                requestStream.Write(buffer, 0, readLength);
                                Transferring(fs.Position, fs.Length);
                                readLength = fs.Read(buffer, 0, buffer.Length);
                            }
                            fs.Close();
                            uploaded = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    OnTransferFailed(ex);
                    throw;
                }
                // Finished and disconnected events are raised only after the request stream is
                // disposed, which completes the upload on the server.
                TransferFinished(remoteFileName);
                Disconnected();
            }
            else
            {
                throw new Exception(string.Format("本地文件不存在,文件路径:{0}", localFile.FullName));
            }
            return uploaded;
        }

        /// <summary>
        /// 下载文件 
        /// </summary>
        /// <param name="serverName">远程文件名</param>
        /// <param name="localName">保存文件的本地路径</param>
        /// <returns></returns>
        public bool Download(string serverName, string localName)
        {
            
            // Returns true after a completed download, otherwise the exception propagates and the
            // local file keeps whatever was written so far.
            bool downloaded = false;
            //断点续传　　

            using (FileStream outputStream = new FileStream(localName, FileMode.OpenOrCreate))
            {
                // OpenOrCreate keeps an existing local file, so its length tells how many bytes
                // were already received; a new file has length 0.
                string url = Host.TrimEnd('/') + RemotePath + serverName;
                FtpWebRequest request = CreateRequest(url, WebRequestMethods.Ftp.DownloadFile);
                // ContentOffset asks the server to start at that byte, so a partially downloaded
                // file resumes instead of starting over; for a local file of 5000 bytes the
                // transfer begins at byte 5000.
                request.ContentOffset = outputStream.Length;

                try
                {
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    {
                        // Seeking the local stream to its end makes new bytes follow the existing
                        // ones, matching the offset sent to the server.
                        Connected();
                        //将本地文件的读写指针移到续传位置

                        outputStream.Position = outputStream.Length;

                        // The reply stream is read in 4096-byte chunks until Read returns 0, which
                        // marks the end of the file.
                        byte[] buffer = new byte[4096];
                        int readLength = response.GetResponseStream().Read(buffer, 0, buffer.Length);

                        while (readLength > 0)
                        {
                            outputStream.Write(buffer, 0, readLength);
                            // This passes the size of the chunk just written, not a running total.
                            DownLoadLength(readLength);   //进度条更新
                            // The total is the length the server announces, or -1 when it gives none.
                            Transferring(outputStream.Position - request.ContentOffset, response.ContentLength);
                            //响应的文件中读取数据
                            readLength = response.GetResponseStream().Read(buffer, 0, buffer.Length);
                        }
                        // Closing the reply stream before disposing the response lets the data
                        // connection finish before the events below run.
                        response.GetResponseStream().Close();
                    
                    }
                }
                catch (Exception ex)
                {
                    OnTransferFailed(ex);
                    throw;
                }
                // DownLoadFinished and TransferFinished both receive the remote name, not the
                // local path.
                DownLoadFinished(serverName);
                TransferFinished(serverName);
                Disconnected();
                downloaded = true;
            }

            return downloaded;
        }


        /// <summary>
        /// Opens a download and hands its live reply stream to the caller, who reads and closes it;
        /// the response object itself is not disposed here.
        /// </summary>
        public Stream GetFtpFileStream(string serverName)
        {
            string requestName = serverName;
            // The name requested from the server has ".tif" replaced with ".jpg", for example
            // "p.tif" becomes "p.jpg", and the size below is requested for that name too.
            requestName = requestName.Replace(".tif", ".jpg");
            // The URL and the size lookup both use the replaced name, while the event receives the
            // name as it was given.
            string url = Host.TrimEnd('/') + RemotePath + requestName;
            FtpWebRequest request = CreateRequest(url, WebRequestMethods.Ftp.DownloadFile);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();

            // GetFileSize runs a separate SIZE request with an empty folder, so it looks in
            // RemotePath while the download stream is still open.
            long filesize = GetFileSize("", requestName);
            // Subscribers get the same stream object that is returned, so any reading they do
            // advances it for the caller as well.
            TransferFinishedGetStream(serverName, stream, filesize);


            return stream;
        }


        /// <summary>
        /// 对FTP服务器上的文件执行重命名的操作
        /// </summary>
        /// <param name="oldFileName">原有文件名称</param>
        /// <param name="newFileName">新文件名称</param>
        /// <returns></returns>
        public bool Rename(string oldFileName, string newFileName)
        {
            // Returns true once the server replies without error; a failure surfaces as a
            // WebException from GetResponse.
            bool renamed = false;
            string url = Host.TrimEnd('/') + this.RemotePath + oldFileName;
            FtpWebRequest request = this.CreateRequest(url, WebRequestMethods.Ftp.Rename);
            //指定新的文件名称
            request.RenameTo = newFileName;
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                renamed = true;
            }
            return renamed;
        }

        /// <summary>
        /// 获取一个文件下面的文件名列表
        /// </summary>
        /// <param name="folderName">文件夹名称</param>
        /// <returns>文件名列表</returns>
        public List<string> GetFileList(string folderName)
        {
            // Each line of the NLST reply becomes one entry, in the order the server sends them.
            List<string> list = new List<string>();
            //获取文件列表
            string url;
            // An empty folder name lists RemotePath itself; any other name is appended with a
            // trailing slash so it is treated as a directory.
            if ("".Equals(folderName))
                url = Host.TrimEnd('/') + this.RemotePath;
            else
                url = Host.TrimEnd('/') + this.RemotePath + folderName + "/";
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            {
                // Encoding.Default decodes the names with the platform's default code page.
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string line = reader.ReadLine();
                while (line != null)
                {
                    list.Add(line);
                    line = reader.ReadLine();
                }
            }
            
            return list;
        }

        /// <summary>
        /// 获取当前文件下面的文件详情，包括文件名，文件大小，最后创建日期，属主，属组等等
        /// </summary>
        /// <returns>返回文件详情列表</returns>
        public List<string> GetFileDetails()
        {
            // Lines of the LIST reply are kept raw, since their column layout depends on the
            // server.
            List<string> list = new List<string>();
            string url = Host.TrimEnd('/') + this.RemotePath;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
            {
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string line = reader.ReadLine();
                while (line != null)
                {
                    list.Add(line);
                    line = reader.ReadLine();
                }
            }
            return list;
        }

        /// <summary>
        /// 删除FTP服务器上的指定的文件
        /// </summary>
        /// <param name="fileName">待删除的文件名称</param>
        /// <returns></returns>
        public bool DeleteFile(string fileName)
        {
            // Like the other single-command methods, this returns true on success and throws on
            // any server error.
            bool deleted = false;
            string url = Host.TrimEnd('/') + this.RemotePath + fileName;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.DeleteFile).GetResponse())
            {
                deleted = true;
            }
            return deleted;
        }

        /// <summary>
        /// 在FTP服务器上建立一个目录
        /// </summary>
        /// <param name="dirName">远程服务器上的目录名称</param>
        /// <returns>true 建立目录成功，false 建立目录失败</returns>
        public bool MakeDirectory(string dirName)
        {
            bool created = false;
            // The directory is created under RemotePath; RemotePath itself is not changed.
            string url = Host.TrimEnd('/') + this.RemotePath + dirName;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.MakeDirectory).GetResponse())
            {
                created = true;
            }
            return created;
        }

        /// <summary>
        /// 删除FTP服务器上的指定目录
        /// </summary>
        /// <param name="dirName">待删除的目录名称</param>
        /// <returns>true 删除目录成功，false 删除目录失败</returns>
        public bool DeleteDirectory(string dirName)
        {
            bool deleted = false;
            string url = Host.TrimEnd('/') + this.RemotePath + dirName;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.RemoveDirectory).GetResponse())
            {
                deleted = true;
            }
            return deleted;
        }

        /// <summary>
        /// 获取FTP服务器上指定文件的长度
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>指定文件的长度</returns>
        public long GetFileSize(string folderName, string fileName)
        {
            // ContentLength holds the size the server returned for the SIZE command.
            long fileSize = 0;
            string url;
            // An empty folder name looks up the file directly in RemotePath, otherwise the folder
            // is inserted between RemotePath and the file name.
            if ("".Equals(folderName))
                url = Host.TrimEnd('/') + this.RemotePath + fileName;
            else
                url = Host.TrimEnd('/') + this.RemotePath + folderName + "/" + fileName;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.GetFileSize).GetResponse())
            {
                fileSize = response.ContentLength;
            }
            return fileSize;
        }

        /// <summary>
        /// 追加文件到远程服务器中
        /// </summary>
        /// <param name="localFile"></param>
        /// <param name="remoteFileName"></param>
        /// <returns></returns>
        public bool Append(FileInfo localFile, string remoteFileName)
        {
            bool appended;
            if (localFile.Exists)
            {
                // The local file is opened for the duration of the append and closed by the using
                // block even if the transfer throws.
                using (FileStream stream = new FileStream(localFile.FullName, FileMode.Open))
                {
                    appended = this.Append(stream, remoteFileName);
                }
            }
            else
            {
                throw new Exception(string.Format("本地文件不存在,文件路径:{0}", localFile.FullName));
            }
            return appended;
        }

        /// <summary>
        /// 追加文件的二进制流到远程文件中
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="remoteFileName"></param>
        /// <returns></returns>
        public bool Append(Stream stream, string remoteFileName)
        {
            // A null or unreadable stream returns false without contacting the server or raising
            // any event.
            bool appended = false;
            if ((stream != null) && stream.CanRead)
            {
                string url = this.Host.TrimEnd('/') + this.RemotePath + remoteFileName;
                try
                {
                    using (Stream requestStream = this.CreateRequest(url, WebRequestMethods.Ftp.AppendFile).GetRequestStream())
                    {
                        Connected();
                        // Only seekable streams report a total, counting from the current
                        // position: a 10000-byte stream at position 2000 gives 8000, and chunks
                        // then report sent as 4096 and 8000.
                        long total = stream.CanSeek ? stream.Length - stream.Position : -1, sent = 0;
                        byte[] buffer = new byte[4096];
                        int readLength = stream.Read(buffer, 0, buffer.Length);
                        while (readLength > 0)
                        {
                            requestStream.Write(buffer, 0, readLength);
                            sent += readLength;
                            Transferring(sent, total);
                            readLength = stream.Read(buffer, 0, buffer.Length);
                        }
                        // On success appended becomes true; failures are rethrown after
                        // TransferFailed, so false comes only from the stream check above.
                        appended = true;
                    }
                }
                catch (Exception ex)
                {
                    OnTransferFailed(ex);
                    throw;
                }
                TransferFinished(remoteFileName);
                Disconnected();
            }
            return appended;
        }

        /// <summary>
        /// 获取FTP服务器当前的工作目录的名称
        /// </summary>
        public  string CurrentDirectory
        {
            get
            {
                string directory = string.Empty;
                // Each read sends PWD on a new login, so the result reflects where the server
                // places that session and RemotePath.
                string requestUriString = this.Host.TrimEnd('/') + this.RemotePath;
                //指定文件路径
                using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(requestUriString, WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse())
                {
                    string statusDescription = response.StatusDescription;
                    // PWD replies quote the path, so the text between the first and last double
                    // quote is taken; a reply with no quotes or only one quote leaves the result
                    // empty.
                    int startIndex = statusDescription.IndexOf('"') + 1;
                    int lastIndex = statusDescription.LastIndexOf('"');
                    if (lastIndex >= startIndex)
                    {
                        directory = statusDescription.Substring(startIndex, lastIndex - startIndex);
                    }
                }
                return directory;
            }
        }


        /// <summary>
        /// 确定某个文件是否存在于当前的FTP上
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns>文件是否存在</returns>
        public bool CheckFileExist(string fileName)
        {
            // The name is trimmed and compared case-insensitively against the NLST listing of
            // RemotePath; null, empty or blank names return false without a request.
            bool exists = false;
            if ((fileName != null) && (fileName.Trim().Length > 0))
            {
                fileName = fileName.Trim();
                List<string> fileList = this.GetFileList("");
                if ((fileList != null) && (fileList.Count > 0))
                {
                    foreach (string name in fileList)
                    {
                        // ToLower on both sides makes "A.TXT" match "a.txt".
                        if (name.ToLower() == fileName.ToLower())
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// 查询目录下文件               
        /// </summary>       
        /// <returns></returns>
        public List<string> sendCode()
        {
            // Builds the same NLST request as GetFileList with an empty folder and returns the raw
            // lines of RemotePath.
            List<string> list = new List<string>();
            string url = Host.TrimEnd('/') + this.RemotePath;
            using (FtpWebResponse response = (FtpWebResponse)this.CreateRequest(url, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            {
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.Default);
                string line = reader.ReadLine();
                while (line != null)
                {
                    list.Add(line);
                    line = reader.ReadLine();
                }
            }
            return list;

        }
    }
}
