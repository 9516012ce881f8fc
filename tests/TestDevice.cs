/*
 * Test helpers: a stub FTP device process, free ports, temporary folders, profiles, GRF writers, a
 * message-pumping wait and reflection access to private members. Parallel test runs are disabled
 * for the assembly, since tests share the current directory and local ports. The GRF writer lays
 * bytes out in the same order as the converter reads them.
 */
using GrfFileFtpSync;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrfSyncCommunicator.Tests
{
    /// <summary>
    /// Runs stubs/grf_device.py on a free port of 127.0.0.1, serving a folder the test writes GRF files into.
    /// </summary>
    sealed class TestDevice : IDisposable
    {
        /// <summary>
        /// Stub process; killed in Dispose.
        /// </summary>
        readonly Process _process;

        public TestDevice(string folder)
        {
            Folder = folder;
            Port = FreePort();
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "stubs", "grf_device.py"))) root = root.Parent;
            // Passes the script path, the port and the served folder, each quoted where a path
            // could contain spaces.
            var start = new ProcessStartInfo("/usr/bin/python3", string.Format("\"{0}\" {1} \"{2}\" 0", Path.Combine(root.FullName, "stubs", "grf_device.py"), Port, folder))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            _process = Process.Start(start);
            // Reads stderr asynchronously so the stub never blocks on a full pipe.
            _process.BeginErrorReadLine();
            // The constructor returns only once the port accepts a TCP connection, so tests never
            // poll before the stub listens.
            WaitUntil(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public string Folder { get; }
        public int Port { get; }

        public void Dispose()
        {
            // Ends the stub process; the served folder is left on disk.
            _process.Kill();
        }

        public static int FreePort()
        {
            // Port 0 makes the system choose a free port. The listener is stopped so the caller
            // can bind that port later.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string NewFolder()
        {
            // A GUID in "N" format gives 32 hex digits, so each call gets a new folder; none is
            // ever deleted.
            var folder = Path.Combine(Path.GetTempPath(), "grf-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static GrfFileFtpSyncClientProfile Profile(string deviceName, int port, string root)
        {
            // Each device keeps raw and converted files under root/deviceName. A one-second
            // interval makes rounds repeat quickly.
            return new GrfFileFtpSyncClientProfile
            {
                DeviceName = deviceName,
                FtpHost = "127.0.0.1",
                FtpPort = port,
                FtpUser = "grf",
                FtpPassword = "grf",
                GrfFileRootFolder = Path.Combine(root, deviceName, "Raw"),
                ConvertedFileRoot = Path.Combine(root, deviceName, "Converted"),
                PollIntervalSeconds = 1,
            };
        }

        public static string WriteProfiles(string folder, params GrfFileFtpSyncClientProfile[] profiles)
        {
            var path = Path.Combine(folder, "GrfFileFtpClientProfiles.json");
            File.WriteAllText(path, JsonConvert.SerializeObject(profiles));
            return path;
        }

        public static void WriteGrf(string path, long start, int intervalMs, int channels, params int[] values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Writes the 4-byte magic, an 8-byte start, a 4-byte interval, a 4-byte channel count,
            // then the values. Callers must pass a multiple of channels values for whole records;
            // BitConverter uses the machine's byte order, as the converter does.
            var bytes = "GRF1".Select(c => (byte)c)
                .Concat(BitConverter.GetBytes(start)).Concat(BitConverter.GetBytes(intervalMs)).Concat(BitConverter.GetBytes(channels))
                .Concat(values.SelectMany(BitConverter.GetBytes));
            File.WriteAllBytes(path, bytes.ToArray());
        }

        /// <summary>
        /// Pumps the UI thread's messages while it waits, since the program Invokes its log updates onto it.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Fails the test once the deadline passes, 20 seconds by default.
                Assert.True(DateTime.Now < until, "timed out");
                // Runs pending Invoke calls on this thread so the form's log updates can appear.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a private instance field declared on the owner's runtime type; an unknown name
            // makes GetField return null and the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            // Invokes a private instance method by name, passing args as its parameters.
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
