using System;
using System.Diagnostics;
using System.IO;

namespace DalmeTia.KennelKeeper.Tests
{
    /// <summary>
    /// Runs a pyftpdlib server on 127.0.0.1 with one user whose home is a temporary folder. The
    /// server binds a free port and prints it once it listens.
    /// </summary>
    public sealed class FtpServerFixture : IDisposable
    {
        public const string UserName = "kennel";
        public const string Password = "s3cret";

        /// <summary>
        /// The script reads user, password and home from argv positions 1 to 3. Binding port 0 lets
        /// the operating system pick a free port. The port is printed with flush so the
        /// constructor's ReadLine returns at once, and only after that is stderr sent to the null
        /// device. auth_failed_timeout = 0 removes the pause after a failed login.
        /// </summary>
        private const string Script =
            "import os, sys\n" +
            "from pyftpdlib.authorizers import DummyAuthorizer\n" +
            "from pyftpdlib.handlers import FTPHandler\n" +
            "from pyftpdlib.servers import FTPServer\n" +
            "authorizer = DummyAuthorizer()\n" +
            "authorizer.add_user(sys.argv[1], sys.argv[2], sys.argv[3], perm='elradfmw')\n" +
            "FTPHandler.authorizer = authorizer\n" +
            "FTPHandler.auth_failed_timeout = 0\n" +
            "server = FTPServer(('127.0.0.1', 0), FTPHandler)\n" +
            "print(server.address[1], flush=True)\n" +
            "os.dup2(os.open(os.devnull, os.O_WRONLY), 2)\n" +
            "server.serve_forever()\n";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
        private readonly Process _process;

        public FtpServerFixture()
        {
            Home = Path.Combine(_folder, "home");
            Directory.CreateDirectory(Home);
            string script = Path.Combine(_folder, "server.py");
            File.WriteAllText(script, Script);

            // Script path and home are quoted because the temporary path may contain spaces; user
            // name and password are passed bare.
            ProcessStartInfo startInfo = new ProcessStartInfo("/usr/bin/python3", string.Format("\"{0}\" {1} {2} \"{3}\"", script, UserName, Password, Home));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            _process = Process.Start(startInfo);
            // Blocks until the first stdout line. Null means stdout closed before any line was
            // printed, for example when python3 or the script failed.
            string port = _process.StandardOutput.ReadLine();
            if (port == null)
            {
                throw new InvalidOperationException("The FTP server did not start.");
            }
            Server = "127.0.0.1:" + port.Trim();
        }

        public string Home { get; private set; }

        public string Server { get; private set; }

        public void Dispose()
        {
            // Kill on a process that has already exited throws, so it is only called while the
            // process still runs. WaitForExit then makes sure the process is gone before its
            // folder is deleted.
            if (!_process.HasExited)
            {
                _process.Kill();
            }
            _process.WaitForExit();
            _process.Dispose();
            // The recursive delete removes the script, the home folder and any uploaded files.
            Directory.Delete(_folder, true);
        }
    }
}
