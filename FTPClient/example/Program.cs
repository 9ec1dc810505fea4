using System;
using System.IO;
using System.Linq;
using FTPClient;

namespace FTPClientExample
{
    /// <summary>
    /// Uploads a local file to an FTP server, lists the folder and downloads the file back.
    /// Usage: FTPClientExample HOST PORT USER PASSWORD [FILE]  (without FILE a small text file is written)
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("usage: FTPClientExample HOST PORT USER PASSWORD [FILE]");
                return 1;
            }
            FileInfo local = new FileInfo(args.Length > 4 ? args[4] : Path.Combine(Path.GetTempPath(), "ftp-example.txt"));
            if (args.Length == 4)
                File.WriteAllText(local.FullName, "Hello from the FTP client example, " + DateTime.Now + Environment.NewLine);

            RallefenFtpClient client = new RallefenFtpClient(args[0], args[2], args[3], int.Parse(args[1]));
            client.TransferFinished += name => Console.WriteLine("transferred " + name);

            client.Upload(local, local.Name);

            Console.WriteLine("folder " + client.RemotePath + ":");
            foreach (string name in client.GetFileList(""))
                Console.WriteLine("  " + name);

            // Download resumes a local file that already exists, so start from none.
            string copy = Path.Combine(Path.GetTempPath(), local.Name + ".download");
            File.Delete(copy);
            client.Download(local.Name, copy);
            bool same = File.ReadAllBytes(copy).SequenceEqual(File.ReadAllBytes(local.FullName));
            Console.WriteLine("downloaded to " + copy + (same ? ", same as the upload" : ", DIFFERENT from the upload"));
            return same ? 0 : 2;
        }
    }
}
