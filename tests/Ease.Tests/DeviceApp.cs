using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Host;
using Android.Views;
using Ease.Droid;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// Starts the app on the Android host as the phone does (App, then the launcher on Launch()); the host is one
    /// per process, so tests that use it are in the server collection.
    /// </summary>
    public static class DeviceApp
    {
        public static void WithApp(string dataDir, Action run)
        {
            AndroidHost.Start(typeof(Resource), AppContext.BaseDirectory, dataDir, typeof(App));
            try
            {
                run();
                Assert.Empty(AndroidHost.Errors);
            }
            finally
            {
                AndroidHost.Stop();
            }
        }

        /// <summary>Waits (real time) until the condition, checked on the looper, holds; for work off the looper such as downloads.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = -1)
        {
            var timeout = timeoutMs < 0 ? AndroidHost.IdleTimeoutMs : timeoutMs;
            var watch = Stopwatch.StartNew();
            do
            {
                AndroidHost.WaitIdle(Math.Max(0, timeout - (int)watch.ElapsedMilliseconds));
                if (AndroidHost.Invoke(condition))
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            while (watch.ElapsedMilliseconds < timeout);
            return false;
        }

        /// <summary>The first visible view with this id on the current screen.</summary>
        public static View FindView(string id) => AndroidHost.Invoke(() => AndroidHost.Find(id));

        /// <summary>A local port nothing listens on, for a server that can't be reached.</summary>
        public static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string NewDataDir() => Path.Combine(Path.GetTempPath(), "ease-device-test-" + Guid.NewGuid().ToString("N"));

        public static void Delete(string dataDir)
        {
            try
            {
                Directory.Delete(dataDir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
