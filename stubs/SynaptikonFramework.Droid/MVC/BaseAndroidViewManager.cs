// Stands in for the framework's Android view manager (SynaptikonFramework.Droid.MVC).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Plugin.CurrentActivity;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;

namespace SynaptikonFramework.Droid.MVC
{
    /// <summary>
    /// Shows a view as the activity or fragment the app maps it to: an activity is started with the extras
    /// (the key "clearNavigationHistory" starts it in place of the whole back stack), a fragment goes into the
    /// full-screen container of the current activity. Every view change is tracked.
    /// </summary>
    public abstract class BaseAndroidViewManager<TView> : IViewManager<TView>
    {
        private const string ClearNavigationHistory = "clearNavigationHistory";

        protected readonly ILogger _logger;
        protected readonly ITrackingManagerWithFacebook _trackingManager;

        protected BaseAndroidViewManager(ILogger logger, ILanguage language, ITrackingManagerWithFacebook trackingManager, IUserFeedbackHelper userFeedbackHelper)
        {
            _logger = logger;
            _trackingManager = trackingManager;
        }

        protected abstract Dictionary<TView, Type> _viewMapping { get; }

        /// <summary>
        /// Format of the tracked event name; {0} is the view's name in lower case.
        /// </summary>
        protected abstract string VIEW_CHANGE_TRACKING_TYPE { get; }

        protected abstract int DEFAULT_ACTIVITY_FULL_SCREEN_CONTAINER_ID { get; }

        protected virtual void AddActivityTransitions(ref ActivityOptionsCompat options, Context context, ViewMangerTansition transition)
        {
        }

        protected virtual void AddFragmentTransitions(ref FragmentTransaction transaction, ViewMangerTansition transition)
        {
        }

        protected virtual Dictionary<string, string> getDefaultViewExtra(TView view)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// The view's default extras with the given ones over them.
        /// </summary>
        protected Dictionary<string, string> updateViewExtraData(TView view, Dictionary<string, string> extraData)
        {
            var extras = getDefaultViewExtra(view) ?? new Dictionary<string, string>();
            foreach (var pair in extraData ?? new Dictionary<string, string>())
            {
                extras[pair.Key] = pair.Value;
            }
            return extras;
        }

        public virtual void JumpToView(TView view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null)
        {
            Type screen;
            if (!_viewMapping.TryGetValue(view, out screen))
            {
                _logger.LogMessage(LogLevel.Warning, "No screen is mapped for view " + view);
                return;
            }

            extraData = updateViewExtraData(view, extraData);
            var activity = CrossCurrentActivity.Current.Activity;

            if (typeof(Fragment).IsAssignableFrom(screen))
            {
                var host = activity as FragmentActivity;
                if (host == null)
                {
                    _logger.LogMessage(LogLevel.Warning, "No activity can hold the fragment of view " + view);
                    return;
                }
                var fragment = (Fragment)Activator.CreateInstance(screen);
                fragment.Arguments = new Bundle();
                foreach (var pair in extraData)
                {
                    fragment.Arguments.PutString(pair.Key, pair.Value);
                }
                var transaction = host.SupportFragmentManager.BeginTransaction();
                AddFragmentTransitions(ref transaction, transition);
                transaction.Replace(DEFAULT_ACTIVITY_FULL_SCREEN_CONTAINER_ID, fragment).AddToBackStack(null).Commit();
            }
            else
            {
                Context context = activity ?? Application.Context;
                var intent = new Intent(context, screen);
                if (activity == null)
                {
                    intent.AddFlags(ActivityFlags.NewTask);
                }
                foreach (var pair in extraData)
                {
                    if (pair.Key == ClearNavigationHistory)
                    {
                        intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    }
                    else
                    {
                        intent.PutExtra(pair.Key, pair.Value);
                    }
                }
                ActivityOptionsCompat options = null;
                AddActivityTransitions(ref options, context, transition);
                ContextCompat.StartActivity(context, intent, options?.ToBundle());
            }

            _trackingManager.TrackEvent(string.Format(VIEW_CHANGE_TRACKING_TYPE, view.ToString().ToLower()));
        }

        /// <summary>
        /// The survey popup belongs to the screen in front; this manager has none to show.
        /// </summary>
        public virtual void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
        {
            _logger.LogMessage(LogLevel.Warning, "Bridge survey " + campaignId + " not shown: no survey screen");
        }
    }
}
