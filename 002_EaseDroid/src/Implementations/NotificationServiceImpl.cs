/*
 * Declares an Android service for Firebase messaging events, reusing the framework
 * NotificationService and handing it the app-wide Autofac container.
 */
using Android.App;
using Autofac;
using SynaptikonFramework.Droid.Utils;

namespace Ease.Droid.Implementations
{
    [Service()]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class NotificationServiceImpl : NotificationService
    {
        public NotificationServiceImpl()
        {
        }

        protected override IContainer Container => App.Container;
    }
}
