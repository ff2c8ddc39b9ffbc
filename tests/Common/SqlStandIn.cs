/*
 * Starts the program under stubs/SqlServer with dotnet on a free loopback port, a data file in a
 * fresh temp folder and the given scripts. It builds that program once per process and waits until
 * the program prints a line containing "listening". ConnectionString is only set once the server
 * is up, and Dispose kills the process and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Enterprise.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer) on a free loopback port and an empty data file,
    /// loaded with the named scripts, paths from the repository root. Dispose ends it.
    /// </summary>
    public sealed class SqlStandIn : IDisposable
    {
        /// <summary>
        /// Static, so the build runs at most once per test process, and later instances reuse the
        /// built dll.
        /// </summary>
        static string _program;
        readonly Process _process;
        readonly string _folder;

        public string ConnectionString { get; }

        public SqlStandIn(params string[] scripts)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "SqlServer"))) root = Path.GetDirectoryName(root);
            if (_program == null)
            {
                string output = Path.Combine(Path.GetTempPath(), "SqlServerStandIn-" + Process.GetCurrentProcess().Id);
                Run("build \"" + Path.Combine(root, "stubs", "SqlServer") + "\" -nodeReuse:false -o \"" + output + "\"", null).WaitForExit();
                _program = Path.Combine(output, "SqlServerStandIn.dll");
            }

            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // child process can bind to it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_folder);
            string arguments = "\"" + _program + "\" " + port + " \"" + Path.Combine(_folder, "data.db") + "\"";
            foreach (string script in scripts)
                arguments += " \"" + Path.Combine(root, script) + "\"";
            _process = Run(arguments, _folder);
            string line;
            // A null line means output ended before the ready line, so the error output is thrown
            // instead.
            while ((line = _process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            if (line == null)
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + _process.StandardError.ReadToEnd());
            // Pooling is off, so each connection is really closed rather than kept open after the
            // test.
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=VallaFen;User ID=sa;Password=x;Pooling=false";
        }

        static Process Run(string arguments, string folder)
        {
            var info = new ProcessStartInfo("dotnet", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (folder != null) info.WorkingDirectory = folder;
            var process = Process.Start(info);
            // For the build, output is read to the end before the caller waits, so a full output
            // pipe cannot block the child.
            if (folder == null) process.StandardOutput.ReadToEnd();
            return process;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, which is
            // ignored here.
            try { _process.Kill(); _process.WaitForExit(); } catch (InvalidOperationException) { }
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }
    }
}
