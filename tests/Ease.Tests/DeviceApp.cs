using System;
using System.IO;
using Android.Host;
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
