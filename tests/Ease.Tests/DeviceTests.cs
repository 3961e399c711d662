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
        [Fact]
        public void FreshStart_ShowsWelcomeWithItsTwoChoices()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();

                Assert.IsType<WelcomeActivity>(AndroidHost.CurrentActivity);
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("newUserButton Button \"I am new here\"", screen);
                Assert.Contains("returningUserButton Button \"I already have an account\"", screen);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void StartWithStoredLogin_OpensTheSessionOverview()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = "device-" + Guid.NewGuid().ToString("N") + "@example.com";
                Assert.True(Task.Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Dev", "secret1")).Result.Success);
            });

            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();

                Assert.Contains(AndroidHost.Activities, a => a is EaseTabbarActivity);
            });
            DeviceApp.Delete(dataDir);
        }
    }
}
