using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using Ralvanex.Utilities.Ftp;
using Xunit;

namespace FilePort.Tests
{
    /// <summary>
    /// FtpCommand against a real pyftpdlib server.
    /// </summary>
    public class FtpCommandTests : IClassFixture<FtpServer>
    {
        readonly FtpServer server;
        readonly string prefix = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public FtpCommandTests(FtpServer server)
        {
            this.server = server;
        }

        // NotUseSystemProxy: a proxy set in the environment must not take the requests.
        FtpCommand Client(string password = null)
        {
            return new FtpCommand(server.Host, server.Port, server.User, password ?? server.Password) { NotUseSystemProxy = true };
        }

        /// <summary>A fresh folder for one test, holding an 11-byte "a file.txt". A folder named
        /// "msdos" is listed in MS-DOS style.</summary>
        string Folder(string name = "files")
        {
            string f = "/" + prefix + "/" + name;
            Directory.CreateDirectory(server.Local(f));
            File.WriteAllText(server.Local(f + "/a file.txt"), "hello world");
            return f;
        }

        static string Mode(string path)
        {
            var p = Process.Start(new ProcessStartInfo("stat", "-c %a \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string mode = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return mode;
        }

        // Unix and MS-DOS listings: names with spaces, directories, sizes, dates.
        [Theory]
        [InlineData("unix")]
        [InlineData("msdos")]
        public void List_ParsesListing(string style)
        {
            string f = Folder(style);
            Directory.CreateDirectory(server.Local(f + "/sub dir"));
            File.SetLastWriteTimeUtc(server.Local(f + "/a file.txt"), new DateTime(2013, 1, 5, 12, 0, 0, DateTimeKind.Utc));

            var ftp = Client();
            Assert.True(ftp.List(f), ftp.LastErrorMessage);

            var file = ftp.Files.Single(i => i.Name == "a file.txt");
            Assert.Equal(FtpFileInfo.FileTypes.File, file.FileType);
            Assert.Equal(11, file.Size);
            Assert.Equal("2013/01/05", file.Date);
            Assert.Equal(FtpFileInfo.FileTypes.Directory, ftp.Files.Single(i => i.Name == "sub dir").FileType);
            Assert.Equal(2, ftp.Files.Count);

            // A second listing holds only its own folder.
            Assert.True(ftp.List(f + "/sub dir"), ftp.LastErrorMessage);
            Assert.Empty(ftp.Files);
        }

        // SIZE is refused in ASCII mode, so Size falls back to LIST; a missing file gives -1
        // and the server's code.
        [Theory]
        [InlineData("unix", "a file.txt", 11)]
        [InlineData("msdos", "a file.txt", 11)]
        [InlineData("unix", "missing.txt", -1)]
        public void Size_FromListing(string style, string name, long expected)
        {
            string f = Folder(style);
            var ftp = Client();
            Assert.Equal(expected, ftp.Size(f + "/" + name));
            if (expected < 0)
                Assert.Equal(FtpStatusCode.ActionNotTakenFileUnavailable, ftp.LastFtpStatusCode);
        }

        // Each command does its work on the server and returns the server's reply, also
        // with the login given as a NetworkCredential (as FilePort gives it).
        [Fact]
        public void Commands_ChangeServerFolder()
        {
            string f = Folder();
            Directory.CreateDirectory(server.Local(f + "/old"));
            File.WriteAllText(server.Local(f + "/gone.txt"), "x");
            var ftp = new FtpCommand(server.Host, server.Port, new NetworkCredential(server.User, server.Password)) { NotUseSystemProxy = true };

            Assert.StartsWith("257", ftp.MkDir(f + "/new dir"));
            Assert.StartsWith("250", ftp.RmDir(f + "/old"));
            Assert.StartsWith("250", ftp.RmFile(f + "/gone.txt"));
            Assert.StartsWith("250", ftp.Rename(f + "/a file.txt", "renamed.txt"));
            Assert.StartsWith("257", ftp.Pwd());
            Assert.Equal("", ftp.LastErrorMessage);
            Assert.True(ftp.ChMod(f + "/renamed.txt", "600"), ftp.LastErrorMessage);

            var local = server.Local(f);
            Assert.Equal(new[] { "new dir" }, Directory.GetDirectories(local).Select(Path.GetFileName));
            Assert.Equal(new[] { "renamed.txt" }, Directory.GetFiles(local).Select(Path.GetFileName));
            Assert.Equal("600", Mode(Path.Combine(local, "renamed.txt")));
        }

        // With the certificate check off, only the requests given to DisableCheckCert (its
        // own and FilePort's) skip it; any other request keeps the check.
        [Fact]
        public void CertificateCheckOff_OnlyForItsOwnRequests()
        {
            var ftp = Client();
            ftp.SslEnabled = true;
            ftp.CheckCertEnable = false;
            Assert.False(ftp.List(Folder())); // this server has no TLS

            var other = WebRequest.Create("ftp://" + server.Host + "/");
            Assert.False(FtpCommand.RemoteCertificateValidationCallback(other, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
            FtpCommand.DisableCheckCert(other);
            Assert.True(FtpCommand.RemoteCertificateValidationCallback(other, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
        }

        // A command refused by the server (no write rights in "readonly") is reported with its code.
        [Fact]
        public void Commands_ReportRefusal()
        {
            string ro = "/" + FtpServer.ReadOnlyFolder + "/" + prefix;
            Directory.CreateDirectory(server.Local(ro));
            var ftp = Client();

            ftp.MkDir(ro + "/new");

            Assert.Equal(FtpStatusCode.ActionNotTakenFileUnavailable, ftp.LastFtpStatusCode);
            Assert.NotEmpty(ftp.LastErrorMessage);
            Assert.Empty(Directory.GetFileSystemEntries(server.Local(ro)));
        }

        // SITE CHMOD refused by the server is reported (ChMod speaks FTP over its own socket).
        [Fact]
        public void ChMod_ReportsRefusal()
        {
            string ro = "/" + FtpServer.ReadOnlyFolder + "/" + prefix + ".txt";
            File.WriteAllText(server.Local(ro), "x");
            var ftp = Client();

            Assert.False(ftp.ChMod(ro, "600"));
            Assert.Equal(FtpStatusCode.FileActionAborted, ftp.LastFtpStatusCode);
            Assert.NotEmpty(ftp.LastErrorMessage);
        }

        // A wrong password, through FtpWebRequest (List) and through ChMod's own login.
        [Fact]
        public void WrongPassword_ReportsNotLoggedIn()
        {
            string f = Folder();
            var ftp = Client("wrong");
            Assert.False(ftp.List(f));
            Assert.Equal(FtpStatusCode.NotLoggedIn, ftp.LastFtpStatusCode);
            Assert.NotEmpty(ftp.LastErrorMessage);

            Assert.False(ftp.ChMod(f + "/a file.txt", "600"));
            Assert.Equal(FtpStatusCode.NeedLoginAccount, ftp.LastFtpStatusCode);
            Assert.Equal("ログインに失敗しました。", ftp.LastErrorMessage);
        }
    }
}
