/*
 * Runs a started-and-bound Android service that owns a media session and a single media-style
 * notification, whose buttons send action intents back to the same service. OnCreate activates the
 * session and then posts the notification. OnStartCommand maps the play, pause, stop, next and
 * previous actions to calls on the session manager, and next and previous seek by ten seconds.
 * Bound clients get a binder holding a weak reference to the service and push the title and play
 * state through it. Each such change rebuilds the notification from the shared builder under a
 * lock. Dismissing the notification broadcasts to a receiver that stops the session.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Media.Session;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Autofac;
using Plugin.CurrentActivity;
using Ease.Droid.Views.Sessions;

namespace Ease.Droid.Implementations
{
    /// <summary>
    /// The filter lists the six actions the service handles by string. ActionDismiss is left out
    /// because it serves only as an extra key for the dismiss broadcast.
    /// </summary>
    [Service]
    [IntentFilter(new[] 
    { 
        ActionPlay, 
        ActionPause, 
        ActionStop, 
        ActionTogglePlayback, 
        ActionNext, 
        ActionPrevious 
    })]
    public class RemoteCommandCenterHandler : Service
    {
        // Each of these strings arrives as intent.Action in OnStartCommand, sent by the buttons
        // built in GenerateActionCompat or by the cancel button set in StartNotification.
        public const string ActionPlay = "ease.action.PLAY";
        public const string ActionPause = "ease.action.PAUSE";
        public const string ActionStop = "ease.action.STOP";
        public const string ActionTogglePlayback = "ease.action.TOGGLEPLAYBACK";
        public const string ActionNext = "ease.action.NEXT";
        public const string ActionPrevious = "ease.action.PREVIOUS";
        // Used as the extra key that carries the notification id to NotificationDismissedReceiver,
        // not as an intent action.
        public const string ActionDismiss = "ease.action.dismiss";

        // Resolved once per service instance in the constructor and shared by every command.
        private Ease.Training.ISessionManager _sessionManager;

        // Title, Playing and ArtworkLocation are written by OnBind and by the binder, then read
        // whenever the notification is built or updated.
        public string Title;
        public string ArtworkLocation;

        // Created once by Activate; the controller reads this session's playback state for
        // MediaPlayerState.
        private MediaSessionCompat mediaSessionCompat;
        private MediaControllerCompat mediaControllerCompat;
        private ComponentName remoteComponentName;

        // The one id used for the posted notification, reused as the dismiss extra and as the
        // dismiss broadcast's request code.
        const int NotificationId = 1516;
        public bool Playing;

        // Resolves the session manager from a new child lifetime scope of the app container, so
        // App.Container must be built before the system creates the service.
        public RemoteCommandCenterHandler()
        {
            var subScope = App.Container.BeginLifetimeScope();
            _sessionManager = subScope.Resolve<Ease.Training.ISessionManager>();
        }

        internal class MediaSessionCallback : MediaSessionCompat.Callback
        {
            public MediaSessionCallback() { }

            public override void OnPause()
            {
                base.OnPause();
            }

            public override void OnPlay()
            {
                base.OnPlay();
            }

            public override void OnSkipToNext()
            {
                base.OnSkipToNext();
            }

            public override void OnSkipToPrevious()
            {
                base.OnSkipToPrevious();
            }

            public override void OnStop()
            {
                base.OnStop();
            }
        }

        // Reports StateNone while the session has no playback state yet. StartNotification uses
        // this value to make the notification ongoing only while playing.
        public int MediaPlayerState
        {
            get
            {
                if (mediaControllerCompat.PlaybackState == null)
                {
                    return PlaybackStateCompat.StateNone;
                }
                return mediaControllerCompat.PlaybackState.State;
            }
        }
        // Activate must run first, because StartNotification returns without posting anything
        // while mediaSessionCompat is null.
        public override void OnCreate()
        {
            base.OnCreate();
            Activate(this);
            StartNotification(this);
        }

        // Sticky makes the system recreate the service after it is killed; the intent may then be
        // null, and nothing is dispatched. Next and previous are ten-second seeks, not track
        // skips.
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            if (intent != null)
                switch (intent.Action)
                {
                    case ActionPlay:
                        _sessionManager?.Play(true);
                        break;
                    case ActionStop:
                        _sessionManager?.Stop(true);
                        break;
                    case ActionPause:
                        _sessionManager?.Pause(true);
                        break;
                    case ActionNext:
                        changeProgressWithSeconds(10);
                        break;
                    case ActionPrevious:
                        changeProgressWithSeconds(-10);
                        break;
                    case ActionTogglePlayback:
                        break;
                }
            return StartCommandResult.Sticky;
        }

        // Seeks by whole seconds: it pauses a playing session, clamps the target at zero, sets
        // progress as seconds times 1000, then plays if the session reports Paused. Example:
        // LastProgress 4 with -10 gives -6, clamped to 0, so SetProgress(0). LastProgress 30 with
        // +10 gives SetProgress(40000).
        private void changeProgressWithSeconds(int seconds)
        {
            if (_sessionManager.SessionState == Ease.Training.SessionState.Playing)
            {
                _sessionManager?.Pause(false);
            }
            double newProgress = _sessionManager.LastProgress + seconds;
            if (newProgress < 0)
            {
                newProgress = 0;
            }
            _sessionManager?.SetProgress((int)(newProgress * 1000));
            if (_sessionManager.SessionState == Ease.Training.SessionState.Paused)
            {
                //When paused the session manager will not set progress (so we need to play first)
                _sessionManager?.Play(false);
            }
        }

        // Builds the session and controller only on the first call; later calls just reactivate
        // the session and reinstall the callback and flags. Media buttons go to
        // RemoteControlBroadcastReceiver, and the session's pending intent opens
        // SessionDetailActivity. Exceptions are caught and ignored, so mediaSessionCompat stays
        // null if its construction threw, and StartNotification then skips posting.
        public void Activate(Context context)
        {
            try
            {
                if (mediaSessionCompat == null)
                {
                    var intent = new Intent(context, typeof(Ease.Droid.Views.Sessions.SessionDetailActivity));
                    var pendingIntent = PendingIntent.GetActivity(context, 0, intent, 0);
                    // The receiver instance is created only to read its Java class name for the
                    // component.
                    remoteComponentName = new ComponentName(context.PackageName, new RemoteControlBroadcastReceiver().ComponentName);
                    mediaSessionCompat = new MediaSessionCompat(context, "EaseStreamingAudio", remoteComponentName, pendingIntent);
                    mediaControllerCompat = new MediaControllerCompat(context, mediaSessionCompat.SessionToken);
                }
                mediaSessionCompat.Active = true;
                mediaSessionCompat.SetCallback(new MediaSessionCallback());
                mediaSessionCompat.SetFlags(MediaSessionCompat.FlagHandlesMediaButtons | MediaSessionCompat.FlagHandlesTransportControls);
            }
            catch (Exception)
            {
            }
        }

        // When the app's task is swiped away, this clears the app's notifications and stops the
        // service. Errors there are ignored so that the base call still runs.
        public override void OnTaskRemoved(Intent rootIntent)
        {
            try
            {
                StopAllNotifications();
                base.StopSelf();
            }
            catch (Exception)
            {
            }
            base.OnTaskRemoved(rootIntent);
        }

        // Copies the binding intent's extras albumTitle, isPlaying and artWorkLocation into the
        // fields before refreshing the notification; a missing isPlaying reads as false.
        public override IBinder OnBind(Intent intent)
        {
            Title = intent.GetStringExtra("albumTitle");
            Playing = intent.GetBooleanExtra("isPlaying", false);
            ArtworkLocation = intent.GetStringExtra("artWorkLocation");

            UpdateNotification();
            return new MediaPlayerServiceBinder(this);
        }

        // Serializes StartNotification and UpdateNotification, which both build from _builder and
        // post through it.
        private object _locker = new object();
        // Clears every notification first, then forces Playing to true so that the first button
        // shown is Pause.
        private void StartNotification(Context context)
        {
            lock (_locker)
            {
                StopAllNotifications();

                if (mediaSessionCompat == null)
                {
                    return;
                }

                Playing = true;
                var mediaStyle = new AndroidX.Media.App.NotificationCompat.MediaStyle();
                mediaStyle.SetMediaSession(mediaSessionCompat.SessionToken);

                var stopIntent = new Intent(context, typeof(RemoteCommandCenterHandler));
                stopIntent.SetAction(ActionStop);
                // CancelCurrent replaces any earlier stop pending intent on request code 1 for
                // this cancel button.
                var stopPendingIntent = PendingIntent.GetService(context, 1, stopIntent, PendingIntentFlags.CancelCurrent);

                var detailIntent = new Intent(ApplicationContext, typeof(SessionDetailActivity));
                // NoCreate only looks up an existing pending intent, here the one Activate made
                // for the same activity with request code 0. If none exists, this is null and the
                // notification has no content intent.
                var pendingIntent = PendingIntent.GetActivity(context, 0, detailIntent, PendingIntentFlags.NoCreate);

                mediaStyle.SetShowCancelButton(true);
                mediaStyle.SetCancelButtonIntent(stopPendingIntent);

                var importance = NotificationImportance.Low;
                var notificationChannelId = getChannelId(context, importance);

                _builder = new NotificationCompat.Builder(context, notificationChannelId)
                         .SetStyle(mediaStyle)
                         .SetContentTitle("Ease")
                         .SetContentText(Title)
                         .SetSmallIcon(Resource.Drawable.ease_logo_app_icon)
                         .SetVibrate(new long[0])
                         .SetDeleteIntent(createOnDismissedIntent(this, NotificationId))
                         .SetPriority((int)importance)
                         .SetShowWhen(false)
                         .SetOngoing(MediaPlayerState == PlaybackStateCompat.StatePlaying)
                         .SetVisibility(NotificationCompat.VisibilityPublic)
                         .SetOnlyAlertOnce(true);

                // Added before the compact view is configured, so the play/pause action sits at
                // index 0.
                AddPlayPauseActionCompat(context, _builder);

                _builder.SetContentIntent(pendingIntent);
                _builder.SetLights(ContextCompat.GetColor(context, Resource.Color.ease_purple), 400, 800);


                // Index 0 is the play/pause action; previous and next, at indices 1 and 2, appear
                // only in the expanded view.
                mediaStyle.SetShowActionsInCompactView(new int[] { 0 });

                var notificationManager = (NotificationManager)context.GetSystemService(NotificationService);
                notificationManager.Notify(NotificationId, _builder.Build());
            }
        }

        // On API 26 and later this creates or updates the channel under the same fixed id, so
        // repeated calls add no channels, and returns that id. Below API 26 it returns null, which
        // the compat builder accepts because channels don't exist there.
        private string getChannelId(Context context, NotificationImportance importance)
        {
            // In case it's SDK 26+ , then a channel is required.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                string channelId = "ease_channel";
                string CHANNEL_NAME = "Ease Channel";
                string CHANNEL_DESC = "Ease Channel";
                var chan = new NotificationChannel(channelId, CHANNEL_NAME, importance)
                {
                    Description = CHANNEL_DESC,
                };
                chan.EnableVibration(false);
                chan.EnableLights(false);
                var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
                notificationManager?.CreateNotificationChannel(chan);

                return channelId;
            }
            return null;
        }
        // Created by StartNotification and reused by UpdateNotification; it is null until the
        // first StartNotification posts.
        NotificationCompat.Builder _builder;

        // Does nothing until StartNotification has created _builder. After that, it refreshes the
        // text, artwork and actions from the fields and reposts under the same id, replacing the
        // shown notification.
        public void UpdateNotification()
        {
            lock (_locker)
            {
                if (_builder != null)
                {
                    try
                    {
                        // While the session screen is in front, tapping the notification reopens
                        // it with that activity's own intent and extras.
                        if (CrossCurrentActivity.Current.Activity is SessionDetailActivity)
                        {
                            var intent = PendingIntent.GetActivity(CrossCurrentActivity.Current.Activity, 0, CrossCurrentActivity.Current.Activity.Intent,
                                PendingIntentFlags.UpdateCurrent);
                            _builder.SetContentIntent(intent);
                        }

                        _builder.SetContentText(Title);
                        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                        {
                            if (!String.IsNullOrEmpty(ArtworkLocation))
                            {
                                // ArtworkLocation is a drawable resource name looked up in this
                                // package; for example, "cover" resolves to that drawable's id,
                                // and an unknown name yields 0.
                                int resID = _builder.MContext.Resources.GetIdentifier(ArtworkLocation, "drawable", _builder.MContext.PackageName);
                                _builder.SetLargeIcon(BitmapFactory.DecodeResource(_builder.MContext.Resources, resID));
                            }
                        }
                        // Actions accumulate on the builder, so they are cleared before the three
                        // are added again, which keeps play/pause at index 0.
                        _builder.MActions.Clear();
                        AddPlayPauseActionCompat(this, _builder);

                        var notificationManager = (NotificationManager)GetSystemService(NotificationService);
                        notificationManager.Notify(NotificationId, _builder.Build());
                        return;
                    }
                    catch (Exception)
                    {
                        //Binder not available: which is fine
                        return;
                    }
                }
            }
        }

        // Cancels every notification of the app, not only NotificationId, and uses
        // Application.Context so it needs no service instance.
        public static void StopAllNotifications()
        {
            var notificationManager = NotificationManagerCompat.From(Application.Context);
            notificationManager.CancelAll();
        }

        // Each button is a service pending intent with request code 1, told apart by its action.
        // Stop gets CancelCurrent, while the others get UpdateCurrent so their existing intents
        // are refreshed in place.
        NotificationCompat.Action GenerateActionCompat(Context context, int icon, string title, string intentAction)
        {
            var intent = new Intent(context, typeof(RemoteCommandCenterHandler));
            intent.SetAction(intentAction);
            PendingIntentFlags flags = PendingIntentFlags.UpdateCurrent;
            if (intentAction.Equals(ActionStop))
            {
                flags = PendingIntentFlags.CancelCurrent;
            }
            var pendingIntent = PendingIntent.GetService(context, 1, intent, flags);
            return new NotificationCompat.Action.Builder(icon, title, pendingIntent).Build();
        }

        // Adds three actions in a fixed order: play or pause, chosen by Playing, then previous,
        // then next.
        void AddPlayPauseActionCompat(Context context, NotificationCompat.Builder builder)
        {

            if (Playing)
            {
                builder.AddAction(GenerateActionCompat(context, Android.Resource.Drawable.IcMediaPause, "Pause", ActionPause));
            }
            else
            {
                builder.AddAction(GenerateActionCompat(context, Android.Resource.Drawable.IcMediaPlay, "Play", ActionPlay));
            }

            builder.AddAction(GenerateActionCompat(context, Android.Resource.Drawable.IcMediaPrevious, "Previous", ActionPrevious));
            builder.AddAction(GenerateActionCompat(context, Android.Resource.Drawable.IcMediaNext, "Next", ActionNext));
        }

        // The media session goes with the service, so it no longer takes the media buttons.
        public override void OnDestroy()
        {
            mediaSessionCompat?.Release();
            base.OnDestroy();
        }

        // Also clears the notifications when the managed wrapper is disposed.
        protected override void Dispose(bool disposing)
        {
            StopAllNotifications();
            base.Dispose(disposing);
        }

        // Builds a OneShot broadcast to NotificationDismissedReceiver, carrying the id both as the
        // ActionDismiss extra and as the request code. It is used as the delete intent when the
        // user swipes the notification away.
        Android.App.PendingIntent createOnDismissedIntent(Context context, int notificationId)
        {
            var intent = new Intent(context, typeof(NotificationDismissedReceiver));
            intent.PutExtra(ActionDismiss, notificationId);
            return PendingIntent.GetBroadcast(Application.Context, notificationId, intent, PendingIntentFlags.OneShot);
        }
    }

    /// <summary>
    /// Handed to bound clients. The weak reference keeps the binder from holding the service alive,
    /// so once the service is collected, these methods do nothing or return null.
    /// </summary>
    public class MediaPlayerServiceBinder : Binder
    {
        WeakReference<RemoteCommandCenterHandler> service;

        public MediaPlayerServiceBinder(RemoteCommandCenterHandler service)
        {
            this.service = new WeakReference<RemoteCommandCenterHandler>(service);
        }

        public RemoteCommandCenterHandler GetMediaPlayerService()
        {
            if (service.TryGetTarget(out RemoteCommandCenterHandler target))
            {
                return target;
            }
            return null;
        }

        /// <summary>
        /// Each setter changes one field and redraws; UpdateNotification is a no-op until
        /// StartNotification has run.
        /// </summary>
        public void SetPlayState(bool isPlaying)
        {
            if (service.TryGetTarget(out RemoteCommandCenterHandler target))
            {
                target.Playing = isPlaying;
                target.UpdateNotification();
            }
        }

        public void SetTitle(string title)
        {
            if (service.TryGetTarget(out RemoteCommandCenterHandler target))
            {
                target.Title = title;
                target.UpdateNotification();
            }
        }
    }

    /// <summary>
    /// Receives the delete intent built by createOnDismissedIntent.
    /// </summary>
    [BroadcastReceiver]
    public class NotificationDismissedReceiver : BroadcastReceiver
    {
        public string ComponentName { get => Class.Name; }

        public override void OnReceive(Context context, Intent intent)
        {
            // -1 marks a missing intent or extra; the session is stopped only when a real id
            // arrives and the container is built.
            int notificationId = (intent != null) ? intent.GetIntExtra(RemoteCommandCenterHandler.ActionDismiss, -1) : -1;
            if (notificationId != -1 && App.Container != null)
            {
                var subScope = App.Container.BeginLifetimeScope();
                if (subScope != null)
                {
                    var sessionManager = subScope.Resolve<Ease.Training.ISessionManager>();
                    if (sessionManager != null)
                    {
                        //we stop here because then the user is not aware of the fact that the sessions is still playing
                        sessionManager.Stop(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Activate registers this class's name as the media session's button receiver.
    /// </summary>
    [BroadcastReceiver]
    [IntentFilter(new[] { Intent.ActionMediaButton })]
    public class RemoteControlBroadcastReceiver : BroadcastReceiver
    {
        public string ComponentName { get => Class.Name; }

        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
