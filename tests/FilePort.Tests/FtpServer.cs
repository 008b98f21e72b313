using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FilePort.Tests
{
    /// <summary>
    /// A pyftpdlib server (Debian's /usr/bin/python3) on a free 127.0.0.1 port, serving a fresh
    /// temporary Root with full rights, except Root/readonly where the user may only list and read.
    /// A folder named "msdos" is listed in MS-DOS (IIS) style. Usable as an xunit class fixture or
    /// on its own; Dispose kills the process and deletes Root.
    /// </summary>
    public sealed class FtpServer : IDisposable
    {
        public const string ReadOnlyFolder = "readonly";

        // argv: root user password. Prints the bound port once the server listens.
        const string Script = @"
import os, sys, time, logging
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.filesystems import AbstractedFS
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
class FS(AbstractedFS):
    def format_list(self, basedir, listing, ignore_err=True):
        if os.path.basename(basedir) != 'msdos':
            return AbstractedFS.format_list(self, basedir, listing, ignore_err)
        return (self.dos_line(os.path.join(basedir, n), n) for n in listing)
    def dos_line(self, path, name):
        st = os.stat(path)
        size = '<DIR>' if os.path.isdir(path) else str(st.st_size)
        when = time.strftime('%m-%d-%y  %I:%M%p', time.gmtime(st.st_mtime))
        return ('%s %20s %s\r\n' % (when, size, name)).encode('utf8')
root, user, password = os.path.realpath(sys.argv[1]), sys.argv[2], sys.argv[3]
auth = DummyAuthorizer()
auth.add_user(user, password, root, perm='elradfmwMT')
auth.override_perm(user, os.path.join(root, 'readonly'), perm='elr', recursive=True)
FTPHandler.authorizer = auth
FTPHandler.abstracted_fs = FS
FTPHandler.auth_failed_timeout = 0
logging.basicConfig(level=logging.WARNING)
server = FTPServer(('127.0.0.1', 0), FTPHandler)
print(server.socket.getsockname()[1], flush=True)
server.serve_forever()
";

        readonly Process process;
        readonly StringBuilder log = new StringBuilder();

        public string Host { get { return "127.0.0.1"; } }
        public int Port { get; private set; }
        public string User { get { return "tester"; } }
        public string Password { get { return "secret"; } }
        /// <summary>Local folder served as "/".</summary>
        public string Root { get; private set; }

        public FtpServer()
        {
            Root = Path.Combine(Path.GetTempPath(), "ftproot_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, ReadOnlyFolder));

            var psi = new ProcessStartInfo("/usr/bin/python3")
            {
                Arguments = string.Format("-c \"{0}\" \"{1}\" {2} {3}", Script, Root, User, Password),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(psi);
            process.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            process.BeginErrorReadLine();

            // The first stdout line is the port.
            var portLine = process.StandardOutput.ReadLineAsync();
            int port;
            if (!portLine.Wait(15000) || !int.TryParse(portLine.Result, out port))
            {
                Dispose();
                throw new InvalidOperationException("pyftpdlib did not start: " + Log);
            }
            Port = port;

            // Wait until the port accepts connections.
            for (int i = 0; ; i++)
            {
                try { using (new TcpClient(Host, Port)) break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(50); }
            }
        }

        /// <summary>Points FilePort's server settings at this server, without any proxy.</summary>
        public void Configure(Ralvanex.Products.FilePort.ServerInfo s, string baseUri)
        {
            s.HostName = Host;
            s.Port = Port;
            s.LoginName = User;
            s.LoginPassword = Password;
            s.BaseURI = baseUri;
            s.NotUseSystemProxy = true;
        }

        /// <summary>What the server wrote to stderr (warnings, errors).</summary>
        public string Log { get { lock (log) return log.ToString(); } }

        /// <summary>Local path of a server path such as "/a/b.txt".</summary>
        public string Local(string serverPath)
        {
            return Path.Combine(Root, serverPath.TrimStart('/'));
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited) { process.Kill(); process.WaitForExit(5000); }
            }
            catch (InvalidOperationException) { }
            process.Dispose();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
