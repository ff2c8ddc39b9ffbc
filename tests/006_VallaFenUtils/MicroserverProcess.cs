using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace Enterprise.Tests.VallaFenUtils
{
    /// <summary>
    /// Runs the Microserver stand-in (stubs/Microserver) on a free loopback port and feeds it
    /// reader input through its standard input.
    /// </summary>
    public sealed class MicroserverProcess : IDisposable
    {
        private readonly Process _process;
        public int Port { get; private set; }

        public MicroserverProcess([CallerFilePath] string thisFile = "")
        {
            // The caller file path is this source file's path at compile time; two levels up from
            // it is the folder that holds stubs.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
            string project = Path.Combine(root, "stubs", "Microserver", "Microserver.csproj");
            string exe = Path.Combine(root, "stubs", "Microserver", "bin", "Debug", "net48", "Microserver.exe");
            if (!File.Exists(exe))
            {
                Run("dotnet", "build \"" + project + "\" -nodeReuse:false");
            }
            // Mono.Runtime exists only under Mono, which then runs the executable given as its
            // first argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "0")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            _process = Process.Start(start);
            string line = _process.StandardOutput.ReadLine();
            Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
        }

        /// <summary>
        /// Waits until the stand-in has taken a client's connection.
        /// </summary>
        public void WaitForClient()
        {
            Assert.Equal("client connected", _process.StandardOutput.ReadLine());
        }

        public void Input(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        /// <summary>
        /// Ends the stand-in while its clients are connected, as a lost server.
        /// </summary>
        public void Kill()
        {
            _process.Kill();
            _process.WaitForExit();
        }

        public void Dispose()
        {
            // After Kill the process has already exited, so it is not killed twice.
            if (!_process.HasExited) _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }

        private static void Run(string file, string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                p.WaitForExit();
        }
    }
}
