using System;
using System.IO;
using System.Threading.Tasks;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease2.Droid.Views.Welcome;
using SynaptikonFramework.Interfaces.Auth;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The app as the phone starts it (Android host, App, launcher) against the server; the host is one per
    /// process, so these tests share the server collection.
    /// </summary>
    [Collection("server")]
    public class DeviceTests
    {
        private static void WithApp(string dataDir, Action run)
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

        private static string NewDataDir() => Path.Combine(Path.GetTempPath(), "ease-device-test-" + Guid.NewGuid().ToString("N"));

        private static void Delete(string dataDir)
        {
            try
            {
                Directory.Delete(dataDir, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void FreshStart_ShowsWelcomeWithItsTwoChoices()
        {
            var dataDir = NewDataDir();
            WithApp(dataDir, () =>
            {
                AndroidHost.Launch();

                Assert.IsType<WelcomeActivity>(AndroidHost.CurrentActivity);
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("newUserButton Button \"I am new here\"", screen);
                Assert.Contains("returningUserButton Button \"I already have an account\"", screen);
            });
            Delete(dataDir);
        }

        [Fact]
        public void StartWithStoredLogin_OpensTheSessionOverview()
        {
            var dataDir = NewDataDir();
            WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = "device-" + Guid.NewGuid().ToString("N") + "@example.com";
                Assert.True(Task.Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Dev", "secret1")).Result.Success);
            });

            WithApp(dataDir, () =>
            {
                AndroidHost.Launch();

                Assert.Contains(AndroidHost.Activities, a => a is EaseTabbarActivity);
            });
            Delete(dataDir);
        }
    }
}
