/*
 * Turns a broadcast carrying "title" and "message" extras into a high-priority notification, but
 * only while the app is not in the foreground. OnReceive first calls ApplicationInForeground, then
 * prepares a launch intent carrying the action id and builds a pending intent that opens
 * EaseTabbarActivity. getChannelId supplies the channel on Android O and later before the
 * notification is built and posted.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Ease.Droid.Views;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SynaptikonFramework.Xamarin.MVC.Model;
using Plugin.CurrentActivity; 
namespace Ease.Droid.Services
{
    /// <summary>
    /// The attribute lets the Android tooling add this receiver to the generated manifest; no
    /// intent filter is declared on it here.
    /// </summary>
    [BroadcastReceiver]
    public class AlarmReceiver : BroadcastReceiver
    {
        public AlarmReceiver()
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // When the foreground check itself fails, it reports true, so an error here also means
            // no notification is posted.
            if (ApplicationInForeground(context))
            {
                return;
            }

            var message = intent.GetStringExtra("message");
            var title = intent.GetStringExtra("title");
            Intent intentNotification;

            // The plugin's current activity is null when no activity is being tracked, which sends
            // control to the launch-intent branch below.
            var activity = CrossCurrentActivity.Current?.Activity;

            if (activity != null)
            {
                try
                {
                    // The action id extra from the incoming broadcast is copied onto an intent for
                    // the current activity's class and also set as its action.
                    intentNotification = new Intent(context, activity.Class);

                    var action = intent.GetStringExtra(PushNotificationParameterKeys.actionId.ToString());

                    intentNotification.PutExtra(PushNotificationParameterKeys.actionId.ToString(), action);
                    intentNotification.SetFlags(ActivityFlags.ClearTop);
                    intentNotification.SetAction(action);
                }
                catch(Exception ex)
                {
                    // If building the activity intent throws, the package's default launch intent
                    // is used instead, with the same action id copied over.
                    intentNotification = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
                    intent.AddFlags(ActivityFlags.ClearTop);

                    var action = intent.GetStringExtra(PushNotificationParameterKeys.actionId.ToString());

                    intentNotification.PutExtra(PushNotificationParameterKeys.actionId.ToString(), action);
                    intentNotification.SetAction(action);
                }
            }
            else
            {
                intentNotification = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
                intent.AddFlags(ActivityFlags.ClearTop);

                intentNotification.PutExtra(PushNotificationParameterKeys.actionId.ToString(), 
                                            intent.GetStringExtra(PushNotificationParameterKeys.actionId.ToString()));
            }

            // NewTask is needed because a receiver context has no activity task, and ClearTask
            // with ClearTop drops any existing task before EaseTabbarActivity opens with the
            // mini-session flag.
            Intent resultIntent = new Intent(context, typeof(EaseTabbarActivity));
            resultIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
            resultIntent.PutExtra("showMiniSession", true);
            // Request code 0 with OneShot means the pending intent can be sent only once.
            PendingIntent pendingIntent = PendingIntent.GetActivity(context,
                                                            0, resultIntent, PendingIntentFlags.OneShot);

            // On versions before O this is null, and the builder is given no channel.
            string channelId = this.getChannelId(context, NotificationImportance.High);

            NotificationCompat.Builder builder = new NotificationCompat.Builder(context, channelId)
                            .SetSmallIcon(Resource.Drawable.icon_small)
                            .SetContentTitle(title)
                            .SetContentText(message)
                            .SetAutoCancel(true)
                            .SetTicker(title)
                            .SetStyle(new NotificationCompat.BigTextStyle().BigText(message))
                            .SetContentIntent(pendingIntent)
                            .SetOngoing(false)
                            .SetShowWhen(true)
                            .SetPriority((int)NotificationPriority.Max)
                            .SetDefaults((int)NotificationDefaults.All)
                            .SetVisibility(NotificationCompat.VisibilityPublic);
            // The light blinks 400 ms on and 800 ms off, but on O and later the channel's settings
            // govern, and that channel has lights and vibration turned off.
            builder.SetLights(ContextCompat.GetColor(context, Resource.Color.ease_orange), 400, 800);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                builder.SetCategory(Notification.CategoryMessage);
            }

            Notification notification = builder.Build();


            NotificationManager notificationManager = NotificationManager.FromContext(context);

            var now = System.DateTime.Now;
            // The id is the current time in milliseconds, so reminders posted at different times
            // keep their own notifications.
            int notificationId = unchecked((int)(now.Ticks / TimeSpan.TicksPerMillisecond));

            // Publish the notification
            notificationManager.Notify(notificationId, notification);

        }

        /// <summary>
        /// Creates the alarm channel with the given importance on O and later and returns its id.
        /// Creating a channel whose id already exists does not add a second channel, so calling
        /// this for each broadcast is harmless.
        /// </summary>
        private string getChannelId(Context context, NotificationImportance importance)
        {
            string channelId;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                //crea el channel
                channelId = "ease_channel_alarm";
                string channelName = "Ease Channel Alarm";
                string channelDescription = "Ease Channel Alarm";
                var channel = new NotificationChannel(channelId, channelName, importance)
                {
                    Description = channelDescription
                };
                channel.EnableVibration(false);
                channel.EnableLights(false);

                NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);

                // When the service lookup returns null, the channel is not registered, but its id
                // is still returned.
                if (notificationManager != null)
                {
                    notificationManager.CreateNotificationChannel(channel);
                }

                return channelId;
            }
            return null;
        }

        /// <summary>
        /// Inspects only the first entry of the running-process list and returns true only if it is
        /// this package at Foreground importance. A null or empty list throws, and the catch turns
        /// that into true.
        /// </summary>
        private bool ApplicationInForeground(Context context)
        {
            try
            {
                ActivityManager am = (ActivityManager)context.GetSystemService(Context.ActivityService);
                IList<ActivityManager.RunningAppProcessInfo> runningProcesses = am.RunningAppProcesses;
                bool isInForeground = false;
                if (runningProcesses[0].ProcessName.Equals(context.PackageName, StringComparison.InvariantCultureIgnoreCase))
                {
                    isInForeground = runningProcesses[0].Importance == global::Android.App.Importance.Foreground;
                }
                return isInForeground;
            }
            catch (Exception ex)
            {
                return true;
            }
        }
    }
}
