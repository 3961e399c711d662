/*
 * Maps the app's view enumeration to Android activities and fragments and switches between them on
 * top of a framework base view manager. JumpToView handles the session overview itself: it either
 * starts the tab-bar activity in a fresh task or switches views inside the tab bar that is already
 * in front. Every other view is passed to the base, while the overrides here supply the view
 * mapping, the activity and fragment animations and the per-view default extras. Both session
 * overview paths send a tracking event built from the "v_{0}" format. Survey popups are shown on
 * the foreground activity's UI thread.
 */
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Ease.Droid.Views;
using Ease.Droid.Views.Article;
using Ease.Droid.Views.Bridge;
using Ease.Droid.Views.Checkout;
using Ease.Droid.Views.Courses;
using Ease.Droid.Views.Debug;
using Ease.Droid.Views.ForgotPassword;
using Ease.Droid.Views.Sessions;
using Ease.Droid.Views.Video;
using Ease.Model;
using Ease2.Droid.Views;
using SynaptikonFramework.Droid.MVC;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;
using System;
using System.Collections.Generic;

namespace Ease.Droid.Implementations
{
    public class EaseAndroidViewManager : BaseAndroidViewManager<ViewEnumeration>
    {
        public EaseAndroidViewManager(ILogger logger, ILanguage language, ITrackingManagerWithFacebook trackingManager, IUserFeedbackHelper userFeedbackHelper) : base(logger, language, trackingManager, userFeedbackHelper)
        {
        }

        /// <summary>
        /// A new dictionary is built on every read, so callers never share or mutate one instance.
        /// Login and Register both open the same login activity; the "recoveryEmail" extra
        /// tells them apart.
        /// </summary>
        protected override Dictionary<ViewEnumeration, Type> _viewMapping
        {
            get
            {
                return new Dictionary<ViewEnumeration, Type>
                {
                    { ViewEnumeration.Splash, typeof(Ease2.Droid.Views.Splash.SplashActivity) },
                    { ViewEnumeration.Welcome, typeof(Ease2.Droid.Views.Welcome.WelcomeActivity) },
                    { ViewEnumeration.VideoPlayer, typeof(OnBoardingVideoActivity) },
                    { ViewEnumeration.Login, typeof(Ease2.Droid.Views.Login.LoginActivity) },
                    { ViewEnumeration.Register, typeof(Ease2.Droid.Views.Login.LoginActivity) },
                    { ViewEnumeration.OnBoardingQuestions, typeof(OnBoardingQuestionsActivity) },
                    { ViewEnumeration.Pesonalisation, typeof(OnBoardingSetupActivity) },
                    { ViewEnumeration.PasswordRecovery, typeof(ForgotPasswordActivity) },
                    { ViewEnumeration.TOS, typeof(TOSActivity) },
                    { ViewEnumeration.PrivacyPolicy, typeof(PrivacyPolicyActivity) },
                    { ViewEnumeration.Help, typeof(HelpActivity) },
                    { ViewEnumeration.About, typeof(AboutActivity) },
                    { ViewEnumeration.SessionOverview, typeof(SessionOverviewFragment) },
                    { ViewEnumeration.Checkout, typeof(CheckoutActivity) },
                    { ViewEnumeration.OnBoardingVideo, typeof(OnBoardingVideoActivity) },
                    { ViewEnumeration.TrainingDetailView, typeof(TrainingDetailActivity) },
                    { ViewEnumeration.SessionDetailView, typeof(SessionDetailActivity) },
                    { ViewEnumeration.Debug, typeof(DebugActivity) },
                    { ViewEnumeration.GenericBridgeMessage, typeof(GenericBridgeActivity) }
                };
            }
        }        

        /// <summary>
        /// Format for the tracking event sent on a view change: SessionOverview is tracked as
        /// "v_sessionoverview".
        /// </summary>
        protected override string VIEW_CHANGE_TRACKING_TYPE { get { return "v_{0}"; } }

        /// <summary>
        /// Resource id of the full-screen container view in the app's layouts.
        /// </summary>
        protected override int DEFAULT_ACTIVITY_FULL_SCREEN_CONTAINER_ID => Resource.Id.fullScreenContainer;

        /// <summary>
        /// NoTransition gets the platform slide pair, SkipTransition the platform fade pair and any
        /// other value the app's instant fades. Every branch assigns options, so it is never null
        /// afterwards.
        /// </summary>
        protected override void AddActivityTransitions(ref ActivityOptionsCompat options, Context context, ViewMangerTansition transition)
        {
            if (transition == ViewMangerTansition.NoTransition)
            {
                options = ActivityOptionsCompat.MakeCustomAnimation(context, Android.Resource.Animation.SlideInLeft, Android.Resource.Animation.SlideOutRight);
            }
            else if (transition == ViewMangerTansition.SkipTransition)
            {
                options = ActivityOptionsCompat.MakeCustomAnimation(context, Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            }
            else
            {
                // The same enter/exit pair is used for fragment transitions below.
                options = ActivityOptionsCompat.MakeCustomAnimation(context, Resource.Animation.fade_in_instant, Resource.Animation.fade_out_instant);
            }
        }

        /// <summary>
        /// Makes the same three-way choice as for activities, using fragment animation resources.
        /// The animations are set on the caller's transaction in place.
        /// </summary>
        protected override void AddFragmentTransitions(ref FragmentTransaction transaction, ViewMangerTansition transition)
        {
            if (transition == ViewMangerTansition.NoTransition)
            {
                transaction.SetCustomAnimations(Resource.Animation.fragment_slide_in_left, Resource.Animation.fragment_slide_out_right);
            }
            else if (transition == ViewMangerTansition.SkipTransition)
            {
                transaction.SetCustomAnimations(Resource.Animation.fragment_fade_in, Resource.Animation.fragment_fade_out);
            }
            else
            {
                transaction.SetCustomAnimations(Resource.Animation.fade_in_instant, Resource.Animation.fade_out_instant);
            }
        }

        /// <summary>
        /// Views not listed get an empty dictionary. Help, PrivacyPolicy and Debug get only the
        /// menu icon and no navigation action.
        /// </summary>
        protected override Dictionary<string, string> getDefaultViewExtra(ViewEnumeration view)
        {
            var retVal = new Dictionary<string, string>();

            switch (view)
            {
                case ViewEnumeration.Help:
                case ViewEnumeration.PrivacyPolicy:
                case ViewEnumeration.Debug:
                    retVal["navigationIcon"] = "ic_menu_icon";
                    break;
                case ViewEnumeration.PasswordRecovery:
                case ViewEnumeration.TOS:
                    retVal["navigationIcon"] = "ic_arrow_back";
                    retVal["navigationAction"] = "goBack";
                    break;
                case ViewEnumeration.Login:
                    retVal["navigationIcon"] = "ic_arrow_back";
                    retVal["navigationAction"] = "goBack";
                    retVal["recoveryEmail"] = "loginMode";
                    break;
                case ViewEnumeration.Register:
                    retVal["navigationIcon"] = "ic_arrow_back";
                    retVal["navigationAction"] = "goBack";
                    retVal["recoveryEmail"] = "registerMode";
                    break;
            }

            return retVal;
        }

        public override void JumpToView(ViewEnumeration view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null)
        {
            // With no foreground activity the type is null, so the overview is started anew.
            if (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity?.GetType()!=typeof(EaseTabbarActivity) && view == ViewEnumeration.SessionOverview)
            {
                // Falls back to the application context when no activity is current. Starting from
                // a non-activity context requires NewTask, and ClearTask drops the existing back
                // stack, so the tab bar becomes the only activity in the task.
                var context = Plugin.CurrentActivity.CrossCurrentActivity.Current?.Activity ?? Android.App.Application.Context;
                
                var newIntent = new Intent(context, typeof(EaseTabbarActivity));
                // The view is sent as its integer enum value under "dashboardview".
                newIntent.PutExtra("dashboardview", (int)view);
                newIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                extraData = updateViewExtraData(view, extraData);

                // "clearNavigationHistory" is not copied, since ClearTask already empties the
                // history on this path.
                foreach (var pair in extraData)
                {
                    if (pair.Key != "clearNavigationHistory")
                    {
                        newIntent.PutExtra(pair.Key, pair.Value);
                    }
                }

                ActivityOptionsCompat options = null;
                AddActivityTransitions(ref options, context, transition);

                if (options != null)
                {
                    ContextCompat.StartActivity(context, newIntent, options.ToBundle());
                }
                else
                {
                    context.StartActivity(newIntent);
                }
                _trackingManager.TrackEvent(string.Format(VIEW_CHANGE_TRACKING_TYPE, view.ToString().ToLower()));
            }
            else if(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity?.GetType() == typeof(EaseTabbarActivity) && view == ViewEnumeration.SessionOverview)
            {
                (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as EaseTabbarActivity).GoToNewSessionView(view);
                // Switches views inside the existing tab bar without a new activity. transition
                // and extraData are not used, but the same tracking event is sent.
                _trackingManager.TrackEvent(string.Format(VIEW_CHANGE_TRACKING_TYPE, view.ToString().ToLower()));
            }
            else
            {
                // Every view other than the session overview takes the base navigation.
                base.JumpToView(view, transition, extraData);
            }
            
        }

        /// <summary>
        /// The survey shows as a popup over the screen in front.
        /// </summary>
        public override void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
        {
            var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
            if (activity == null)
            {
                base.ShowBridgeSurvey(campaignId, primary, secondaries, randomPrimary, randomSecondary, thankYouCard);
                return;
            }
            // RunOnUiThread posts the popup to the activity's UI thread, so this method can be
            // called from any thread. With no foreground activity, the base handles the survey
            // instead.
            activity.RunOnUiThread(() => Popups.ShowSurvey(activity, campaignId, primary, secondaries, randomPrimary, randomSecondary, thankYouCard));
        }
    }
}
