using System;
using Android.Host;
using Ease2.Droid.Views.Welcome;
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
    }
}
