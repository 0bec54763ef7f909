using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Starts the USB CDC device stand-in (stubs/bin/usbcdc-device, built by the README command)
    /// and stops it on Dispose.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private readonly Process _process;
        public string Port { get; }

        public DeviceStandIn(byte variant, string password)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "bin", "usbcdc-device")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            _process = Process.Start(new ProcessStartInfo(Path.Combine(folder, "stubs", "bin", "usbcdc-device"), variant + " " + password)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            Port = _process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // SIGTERM, not Process.Kill, so that the device removes its /dev link.
            Process.Start("kill", _process.Id.ToString()).WaitForExit();
            _process.WaitForExit();
        }
    }
}
