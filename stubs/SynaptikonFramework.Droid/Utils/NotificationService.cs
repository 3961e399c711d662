// Stands in for the framework's push service (SynaptikonFramework.Droid.Utils), a Firebase messaging service.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using Autofac;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.MVC.Model;

namespace SynaptikonFramework.Droid.Utils
{
    /// <summary>
    /// Turns a push message into a notification (its "title" and "message"); a tap opens the app's launcher
    /// activity with the message's data as extras. A new push token goes to the app configuration.
    /// </summary>
    public abstract class NotificationService : Service
    {
        private const string ChannelId = "ease_channel_push";
        private static int _lastNotificationId;

        protected abstract IContainer Container { get; }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        /// <summary>
        /// Unlike Firebase's FirebaseMessagingService, this plain Service gets no pushes or tokens
        /// by itself, and a message comes as a dictionary, not a RemoteMessage.
        /// </summary>
        public virtual void OnNewToken(string token)
        {
            var configuration = Container.Resolve<IXamarinAppConfiguration>() as AndroidAppConfiguration;
            if (configuration != null)
            {
                configuration.PushNotificationToken = token;
            }
        }

        public virtual void OnMessageReceived(IDictionary<string, string> data)
        {
            Container.Resolve<ILogger>().LogMessage(LogLevel.Info, "push message: " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));

            var intent = PackageManager.GetLaunchIntentForPackage(PackageName);
            foreach (var pair in data)
            {
                intent.PutExtra(pair.Key, pair.Value);
            }
            intent.AddFlags(ActivityFlags.ClearTop);
            var id = Interlocked.Increment(ref _lastNotificationId);

            string title, message;
            data.TryGetValue(PushNotificationParameterKeys.title.ToString(), out title);
            data.TryGetValue(PushNotificationParameterKeys.message.ToString(), out message);

            var manager = NotificationManager.FromContext(this);
            manager.CreateNotificationChannel(new NotificationChannel(ChannelId, "Ease Channel Push", NotificationImportance.High));
            manager.Notify(id, new NotificationCompat.Builder(this, ChannelId)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetAutoCancel(true)
                .SetContentIntent(PendingIntent.GetActivity(this, id, intent, PendingIntentFlags.OneShot))
                .Build());
        }
    }
}
