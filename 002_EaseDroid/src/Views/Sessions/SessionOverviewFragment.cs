/*
 * The training overview screen. OnCreateView binds the views and resolves a mediator with this
 * fragment as its view, and UpdateView dispatches on the type of each update. _currentSession is
 * set by each overview update and is read by the play button and by the download-error check. Play
 * sends PrepareSessionVO. When the mediator answers with SessionStartVO, the fragment waits for
 * the balloon animation, sets _sessionPlayed and sends a SessionStartVO back. The next OnStart
 * clears the flag and sends SessionFinishedVO, unless SessionStoppedToSoonVO cleared it first.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Autofac;
using Ease.Mediator.Session;
using Ease.Mediator.Session.ValueObjects;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Progress.Model;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;
using SynaptikonFramework.Xamarin.MVC.Mediator;

namespace Ease.Droid.Views.Sessions
{
    /// <summary>
    /// The current training: its sessions, the current one, the map, the balloon colour, the offer banner and
    /// the play button that prepares the current session. A started session is handed to the player after the
    /// balloon animation; when the overview shows again afterwards it reports the session as finished.
    /// </summary>
    public class SessionOverviewFragment : Fragment, IMVCView
    {
        /// <summary>
        /// Length of the balloon animation between the prepared session and the player.
        /// </summary>
        private const int BalloonAnimationMs = 2000;

        private SessionOverviewMediator _mediator;
        private ILanguage _language;
        private TextView _courseTitle;
        private TextView _sessionTitle;
        private TextView _animation;
        private TextView _reached;
        private TextView _message;
        private Button _banner;
        private ViewGroup _sessions;
        private ViewGroup _balloons;
        private ProgressBar _download;
        /// <summary>
        /// Null before the first SessionOverviewDataVO. While it is null, play does nothing and no
        /// download error matches it.
        /// </summary>
        private SessionProgressDataVO _currentSession;
        /// <summary>
        /// True from the delayed hand-over to the player until the next OnStart.
        /// </summary>
        private bool _sessionPlayed;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_session_overview, container, false);
            _courseTitle = view.FindViewById<TextView>(Resource.Id.courseTitle);
            _sessionTitle = view.FindViewById<TextView>(Resource.Id.sessionCardTitle);
            _animation = view.FindViewById<TextView>(Resource.Id.backgroundAnimation);
            _reached = view.FindViewById<TextView>(Resource.Id.totalSessions);
            _message = view.FindViewById<TextView>(Resource.Id.popupMessageContent);
            _banner = view.FindViewById<Button>(Resource.Id.info_banner);
            _sessions = view.FindViewById<ViewGroup>(Resource.Id.sessionsOveview);
            _balloons = view.FindViewById<ViewGroup>(Resource.Id.balloon_holder);
            _download = view.FindViewById<ProgressBar>(Resource.Id.downloadProgressBar);
            view.FindViewById<Button>(Resource.Id.playButton).Click += (sender, e) =>
            {
                // Taps that come before any overview data are ignored.
                if (_currentSession != null)
                {
                    // Hides an earlier error before the new attempt.
                    _message.Visibility = ViewStates.Gone;
                    _mediator.SetData(new PrepareSessionVO(_currentSession));
                }
            };
            _banner.Click += (sender, e) => _mediator.SetData(new InfoBannerSelectedVO());

            _language = App.Container.Resolve<ILanguage>();
            _mediator = App.Container.Resolve<SessionOverviewMediator>(new TypedParameter(typeof(IMVCView), this));
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Arguments may be null, which gives an empty dictionary. ViewStarted always goes
            // before the finish report.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
            // The flag is cleared before reporting, so a second OnStart does not report the same
            // session again.
            if (_sessionPlayed)
            {
                _sessionPlayed = false;
                _mediator.SetData(new SessionFinishedVO());
            }
        }

        public void UpdateView(IViewValueObject data)
        {
            if (Popups.Show(Activity, data, _mediator))
            {
                return;
            }
            if (data is SessionOverviewDataVO overview)
            {
                var progress = overview.ProgressData;
                _courseTitle.Text = overview.TrainingTitle;
                _animation.Text = overview.LottieSessionAnimation;
                // The list is rebuilt from scratch on each update.
                _sessions.RemoveAllViews();
                // Ordered by dictionary key. Each row reads "title (state)".
                foreach (var session in progress.Sessions.OrderBy(s => s.Key))
                {
                    _sessions.AddView(new TextView(Context) { Text = sessionTitle(progress.TrainingId, session.Key) + " (" + session.Value.State + ")" });
                }
                // With ChangedSession set, the current session is the first whose SessionId equals
                // NewSessionId; otherwise it is the entry under the key CurrentPosition. First and
                // the indexer both throw if nothing matches.
                _currentSession = overview.ChangedSession ? progress.Sessions.Values.First(s => s.SessionId == overview.NewSessionId) : progress.Sessions[progress.CurrentPosition];
                _sessionTitle.Text = sessionTitle(progress.TrainingId, _currentSession.Position);
                // For example, "3/10": the furthest position reached over the number of sessions.
                _reached.Text = progress.MaxReachedPosition + "/" + progress.Sessions.Count;
                showBalloons(overview.BalloonIndex);
                if (overview.IsInOnboarding)
                {
                    // The onboarding welcome popup is shown on top of the updated overview; the
                    // return value is not used here.
                    Popups.Show(Activity, new ShowWelcomePopupVO(), _mediator);
                }
            }
            else if (data is UpdateDownloadStatusVO download)
            {
                // The bar is visible only while Downloading. Every other state hides it.
                _download.Visibility = download.DownloadStatus.State == DownloadState.Downloading ? ViewStates.Visible : ViewStates.Gone;
                _download.Progress = download.DownloadStatus.Progress;
                // An error is shown only for the current session. Errors for other sessions just
                // hide the bar.
                if (download.DownloadStatus.State == DownloadState.Error && download.DownloadStatus.SessionId == _currentSession?.SessionId)
                {
                    showMessage(Resource.String.session_download_failed_error_content);
                    _mediator.SetData(new DownloadPopupRemovedVO());
                }
            }
            else if (data is SessionStartFailedVO failed)
            {
                // The NoInternet flag chooses between the two messages.
                showMessage(failed.NoInternet ? Resource.String.session_download_failed_nointernet_content : Resource.String.session_download_failed_error_content);
            }
            else if (data is SessionStartVO)
            {
                // The download bar stays while the balloon flies up; then the player takes over.
                new Handler(Looper.MainLooper).PostDelayed(() =>
                {
                    _download.Visibility = ViewStates.Gone;
                    // Set before the hand-over so that the next OnStart reports the session as
                    // finished.
                    _sessionPlayed = true;
                    // A new SessionStartVO, not the one received, goes back to the mediator once
                    // the animation time has passed.
                    _mediator.SetData(new SessionStartVO());
                }, BalloonAnimationMs);
            }
            else if (data is SessionStoppedToSoonVO)
            {
                // Cleared so that the next OnStart does not report this session as finished.
                _sessionPlayed = false;
                showMessage(Resource.String.session_not_yet_ready_popup_content);
                // As with a download error, the mediator is told the popup is gone.
                _mediator.SetData(new DownloadPopupRemovedVO());
            }
            else if (data is InfoBannerDataVO banner)
            {
                _banner.Visibility = banner.Visibility == InfoBannerDataVO.InfoBannerVisibility.Visible ? ViewStates.Visible : ViewStates.Gone;
                // A null message is shown as empty text.
                _banner.Text = banner.Message ?? "";
            }
        }

        /// <summary>
        /// One choice per balloon colour; the chosen one is checked, and choosing another stores it.
        /// </summary>
        private void showBalloons(int chosen)
        {
            // One checkbox for each colour in the app state, and the list is rebuilt on each call.
            var colours = App.Container.Resolve<EaseAppState>().BalloonColours;
            _balloons.RemoveAllViews();
            for (int i = 0; i < colours.Length; i++)
            {
                var index = i;
                // The colour is shown as at least six lowercase hex digits; for example, 0xff8800
                // gives "#ff8800".
                var choice = new CheckBox(Context) { Text = "#" + colours[i].ToString("x6"), Checked = i == chosen };
                choice.Click += (sender, e) =>
                {
                    // Redrawing first leaves only the clicked box checked, even when that box is
                    // clicked again, which would otherwise uncheck it. The choice is then stored
                    // through the mediator.
                    showBalloons(index);
                    _mediator.SetData(new BalloonColourChangedVO(index));
                };
                _balloons.AddView(choice);
            }
        }

        private void showMessage(int text)
        {
            // The message takes the place of the download bar.
            _download.Visibility = ViewStates.Gone;
            _message.Text = GetString(text);
            _message.Visibility = ViewStates.Visible;
        }

        private string sessionTitle(int trainingId, int position)
        {
            // The key is the constant followed by "trainingId_position"; for example, training 2
            // at position 5 adds "2_5".
            return _language.GetString(AppLanguageConstants.TrainingSessionTitle + trainingId + "_" + position);
        }

        public override void OnDestroy()
        {
            // The mediator is disposed before the base teardown.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
