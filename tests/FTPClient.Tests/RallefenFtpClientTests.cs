/*
 * Runs the FTP client against a real FTP server that a Python script serves on the loopback
 * address. Each test checks the files on the server's disk and the events the client raised. xUnit
 * creates one FtpServer for the whole test class, and that instance owns the server process and
 * two temporary folders. Client gives each test its own subfolder under the server root as
 * RemotePath, so tests do not see each other's files. Record turns every event into a string, so a
 * test can compare the whole sequence, and the failure tests read the FTP status code from the
 * WebException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace FTPClient.Tests
{
    /// <summary>
    /// Runs ftpserver.py (pyftpdlib) on 127.0.0.1 and a free port, with a user, a password and a temporary root.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        /// <summary>
        /// The login the server is started with. Client uses it unless a test passes another
        /// password.
        /// </summary>
        public const string User = "tester", Password = "s3cret";
        /// <summary>
        /// Root is the folder the server serves, so tests set up and inspect remote files through
        /// the file system. Dispose deletes both folders with their contents.
        /// </summary>
        public readonly string Root = Directory.CreateTempSubdirectory("ftp-root").FullName;
        public readonly string Local = Directory.CreateTempSubdirectory("ftp-local").FullName;
        public readonly int Port = FreePort();
        readonly Process process;

        public FtpServer()
        {
            // The script is found relative to the working directory, which is the test output
            // folder. Standard output is redirected only so the first line can be read.
            ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3") { RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
            foreach (string arg in new[] { "ftpserver.py", Port.ToString(), Root, User, Password })
                info.ArgumentList.Add(arg);
            process = Process.Start(info);
            // Waits for the script's first line, which is taken to mean the server is listening.
            // Null means the output ended before any line appeared.
            if (process.StandardOutput.ReadLine() == null)
                throw new InvalidOperationException("ftpserver.py did not start (is python3-pyftpdlib installed?)");
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, and the listener is stopped at once so that
            // the port can be given to someone else.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Waits for the process to end before the folders it serves are deleted.
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Root, true);
            Directory.Delete(Local, true);
        }
    }

    public class RallefenFtpClientTests : IClassFixture<FtpServer>
    {
        readonly FtpServer server;

        public RallefenFtpClientTests(FtpServer server)
        {
            this.server = server;
        }

        // A client on the server's port whose RemotePath is a fresh folder of the server's root.
        RallefenFtpClient Client(string folder, string password = FtpServer.Password)
        {
            // Created first so that the RemotePath folder exists on the server.
            Directory.CreateDirectory(Path.Combine(server.Root, folder));
            return new RallefenFtpClient("127.0.0.1", FtpServer.User, password, server.Port) { RemotePath = folder };
        }

        string OnServer(string folder, string name)
        {
            return Path.Combine(server.Root, folder, name);
        }

        string LocalFile(string name, byte[] content)
        {
            string path = Path.Combine(server.Local, name);
            File.WriteAllBytes(path, content);
            return path;
        }

        static byte[] Data(int length)
        {
            // Byte i is (i × 7 + i / 256) mod 256, so byte 0 is 0 and byte 256 is 1. Bytes written
            // at the wrong offset therefore show up as a mismatch.
            return Enumerable.Range(0, length).Select(i => (byte)(i * 7 + i / 256)).ToArray();
        }

        static List<string> Record(RallefenFtpClient client)
        {
            List<string> log = new List<string>();
            client.Connected += () => log.Add("Connected");
            // Progress events record their running count and the total, while a failure records
            // only its status code.
            client.Transferring += (done, total) => log.Add("Transferring " + done + "/" + total);
            client.TransferFailed += (code, message) => log.Add("TransferFailed " + code);
            client.TransferFinished += name => log.Add("TransferFinished " + name);
            client.Disconnected += () => log.Add("Disconnected");
            client.DownLoadLength += length => log.Add("DownLoadLength " + length);
            client.DownLoadFinished += name => log.Add("DownLoadFinished " + name);
            return log;
        }

        static void AssertStatus(FtpStatusCode expected, WebException ex)
        {
            Assert.Equal(expected, ((FtpWebResponse)ex.Response).StatusCode);
        }

        [Fact]
        public void Upload_SendsTheFileAndRaisesTheTransferEvents()
        {
            RallefenFtpClient client = Client("upload");
            byte[] data = Data(5000);
            FileInfo local = new FileInfo(LocalFile("up.bin", data));
            List<string> log = Record(client);

            Assert.True(client.Upload(local, "up.bin"));

            Assert.Equal(data, File.ReadAllBytes(OnServer("upload", "up.bin")));
            // 5000 bytes are sent in two progress steps, first 4096 and then the remaining 904. No
            // download event appears on upload.
            Assert.Equal(new[] { "Connected", "Transferring 4096/5000", "Transferring 5000/5000", "TransferFinished up.bin", "Disconnected" }, log);
        }

        [Fact]
        public void Append_AddsAFileAndAStreamFromItsPosition()
        {
            RallefenFtpClient client = Client("append");
            File.WriteAllText(OnServer("append", "log.txt"), "one,");
            FileInfo local = new FileInfo(LocalFile("two.txt", Encoding.ASCII.GetBytes("two,")));
            MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes("xthree"));
            // Position 1 skips the "x", so only "three" is appended. The client must send from the
            // stream's current position.
            stream.Position = 1;
            List<string> log = Record(client);

            Assert.True(client.Append(local, "log.txt"));
            Assert.True(client.Append(stream, "log.txt"));

            Assert.Equal("one,two,three", File.ReadAllText(OnServer("append", "log.txt")));
            // The stream append's events end with Transferring, TransferFinished and Disconnected.
            // Its total is the 5 bytes after the position, not the stream's 6.
            Assert.Equal("Transferring 5/5", log[log.Count - 3]);
        }

        [Fact]
        public void Download_ResumesAPartialFileAndReportsEachChunkOnce()
        {
            RallefenFtpClient client = Client("download");
            byte[] data = Data(10000);
            File.WriteAllBytes(OnServer("download", "d.bin"), data);
            // The local copy already holds the first 1000 bytes, so the download resumes at offset
            // 1000 and fetches 9000 more.
            string local = LocalFile("d.bin", data.Take(1000).ToArray());
            List<string> log = Record(client);

            Assert.True(client.Download("d.bin", local));

            Assert.Equal(data, File.ReadAllBytes(local));
            // The chunk sizes must add up to exactly 9000, with no zero-length chunk at the end.
            // Substring(15) skips the "DownLoadLength " prefix.
            Assert.Equal(9000, log.Where(e => e.StartsWith("DownLoadLength ")).Sum(e => int.Parse(e.Substring(15))));
            Assert.DoesNotContain("DownLoadLength 0", log);
            Assert.Equal("Connected", log[0]);
            Assert.Equal(new[] { "DownLoadFinished d.bin", "TransferFinished d.bin", "Disconnected" }, log.Skip(log.Count - 3));
        }

        [Fact]
        public void GetFtpFileStream_ReadsTheJpgOfATifName()
        {
            RallefenFtpClient client = Client("stream");
            byte[] data = Data(3000);
            // The server holds only p.jpg, so asking for p.tif reads it through the swapped
            // extension.
            File.WriteAllBytes(OnServer("stream", "p.jpg"), data);
            long reported = 0;
            // The size reported is the whole file, 3000 bytes.
            client.TransferFinishedGetStream += (name, s, size) => reported = size;

            MemoryStream copy = new MemoryStream();
            using (Stream stream = client.GetFtpFileStream("p.tif"))
            {
                stream.CopyTo(copy);
            }

            Assert.Equal(data, copy.ToArray());
            Assert.Equal(3000, reported);
        }

        [Fact]
        public void Rename_RenamesTheFile()
        {
            RallefenFtpClient client = Client("rename");
            File.WriteAllText(OnServer("rename", "old.txt"), "x");

            Assert.True(client.Rename("old.txt", "new.txt"));

            Assert.False(File.Exists(OnServer("rename", "old.txt")));
            Assert.True(File.Exists(OnServer("rename", "new.txt")));
        }

        [Fact]
        public void DeleteFile_RemovesTheFile()
        {
            RallefenFtpClient client = Client("delete");
            File.WriteAllText(OnServer("delete", "gone.txt"), "x");

            Assert.True(client.DeleteFile("gone.txt"));

            Assert.False(File.Exists(OnServer("delete", "gone.txt")));
        }

        [Fact]
        public void MakeDirectory_CreatesTheFolder()
        {
            Assert.True(Client("mkdir").MakeDirectory("new"));

            Assert.True(Directory.Exists(OnServer("mkdir", "new")));
        }

        [Fact]
        public void DeleteDirectory_RemovesTheFolder()
        {
            RallefenFtpClient client = Client("rmdir");
            Directory.CreateDirectory(OnServer("rmdir", "old"));

            Assert.True(client.DeleteDirectory("old"));

            Assert.False(Directory.Exists(OnServer("rmdir", "old")));
        }

        [Fact]
        public void GetFileList_AndSendCode_ListTheFolderAndASubFolder()
        {
            RallefenFtpClient client = Client("list");
            Directory.CreateDirectory(OnServer("list", "sub"));
            File.WriteAllText(OnServer("list", "a.txt"), "a");
            File.WriteAllText(OnServer("list", "sub/b.txt"), "b");

            // An empty folder name lists RemotePath itself. The entries are sorted because the
            // server's order is not fixed.
            Assert.Equal(new[] { "a.txt", "sub" }, client.GetFileList("").OrderBy(n => n));
            Assert.Equal(new[] { "b.txt" }, client.GetFileList("sub"));
            // sendCode returns the same listing as GetFileList("").
            Assert.Equal(new[] { "a.txt", "sub" }, client.sendCode().OrderBy(n => n));
        }

        [Fact]
        public void GetFileDetails_GivesTheSizeAndNameOfEachFile()
        {
            RallefenFtpClient client = Client("details");
            File.WriteAllText(OnServer("details", "d.txt"), "12345");

            // The listing pads its columns with spaces, hence RemoveEmptyEntries. In this
            // Unix-style line, field 4 is the size and the last field is the name.
            string[] fields = Assert.Single(client.GetFileDetails()).Split(' ', StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal("5", fields[4]);
            Assert.Equal("d.txt", fields.Last());
        }

        [Fact]
        public void GetFileSize_InTheFolderAndASubFolder()
        {
            RallefenFtpClient client = Client("size");
            Directory.CreateDirectory(OnServer("size", "sub"));
            File.WriteAllBytes(OnServer("size", "a.bin"), Data(1234));
            File.WriteAllBytes(OnServer("size", "sub/b.bin"), Data(321));

            // The folder argument is relative to RemotePath, and "" means RemotePath itself.
            Assert.Equal(1234, client.GetFileSize("", "a.bin"));
            Assert.Equal(321, client.GetFileSize("sub", "b.bin"));
        }

        [Fact]
        public void CurrentDirectory_IsTheLoginFolder()
        {
            // Reports "/" even though RemotePath is "cwd", so it gives the login folder.
            Assert.Equal("/", Client("cwd").CurrentDirectory);
        }

        [Fact]
        public void CheckFileExist_IgnoresCaseAndAnswersBlankNamesWithoutTheServer()
        {
            RallefenFtpClient client = Client("exist");
            File.WriteAllText(OnServer("exist", "Report.txt"), "r");

            // Matches "Report.txt" after the surrounding spaces are trimmed and case is ignored.
            Assert.True(client.CheckFileExist(" REPORT.TXT "));
            Assert.False(client.CheckFileExist("other.txt"));
            // Nothing listens on this port, so asking the server would throw.
            RallefenFtpClient offline = new RallefenFtpClient("127.0.0.1", "nobody", "none", FtpServer.FreePort());
            // Blank and null names give false without any connection to the server.
            Assert.False(offline.CheckFileExist("  "));
            Assert.False(offline.CheckFileExist(null));
        }

        [Fact]
        public async Task TextSet_SendsAGetRequest()
        {
            // TextSet sends an HTTP request rather than an FTP one, so an HttpListener on a free
            // port stands in for the device.
            string url = "http://127.0.0.1:" + FtpServer.FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            try
            {
                Task<HttpListenerContext> request = listener.GetContextAsync();
                Task<bool> call = Task.Run(() => Client("text").TextSet(url + "set?value=1"));
                // The request must reach the listener before TextSet returns, which shows the call
                // waits for a response.
                Assert.Same(request, await Task.WhenAny(request, call));
                HttpListenerContext context = await request;
                Assert.Equal("GET", context.Request.HttpMethod);
                Assert.Equal("/set?value=1", context.Request.RawUrl);
                // Closing the response lets the pending TextSet call finish.
                context.Response.Close();
                await call;
            }
            finally
            {
                // Runs even when an assertion fails, so the port is released.
                listener.Close();
            }
        }

        [Fact]
        public void WrongPassword_GivesStatus530AndTransferFailed()
        {
            RallefenFtpClient client = Client("password", "wrong");
            FileInfo local = new FileInfo(LocalFile("pw.txt", Data(10)));
            List<string> log = Record(client);

            AssertStatus(FtpStatusCode.NotLoggedIn, Assert.Throws<WebException>(() => client.Upload(local, "pw.txt")));
            // Only TransferFailed is raised. Connected does not come before a failed login.
            Assert.Equal(new[] { "TransferFailed 530" }, log);
        }

        [Fact]
        public void MissingRemoteFile_GivesStatus550AndTransferFailed()
        {
            RallefenFtpClient client = Client("missing");
            List<string> log = Record(client);

            AssertStatus(FtpStatusCode.ActionNotTakenFileUnavailable,
                Assert.Throws<WebException>(() => client.Download("none.bin", Path.Combine(server.Local, "none.bin"))));
            Assert.Equal(new[] { "TransferFailed 550" }, log);
        }

        [Fact]
        public void MissingLocalFile_ThrowsTheLibrarysException()
        {
            RallefenFtpClient client = Client("nolocal");
            FileInfo missing = new FileInfo(Path.Combine(server.Local, "none.txt"));

            // Assert.Throws needs exactly System.Exception, not a subclass such as
            // FileNotFoundException.
            Assert.Throws<Exception>(() => client.Upload(missing, "none.txt"));
            Assert.Throws<Exception>(() => client.Append(missing, "none.txt"));
        }
    }
}
