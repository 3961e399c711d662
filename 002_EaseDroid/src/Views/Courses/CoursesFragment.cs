/*
 * Lists trainings as inflated cards and reports download and session-start state, with a mediator
 * resolved per fragment and the shared app state for the current training. The ShowMiniSessions
 * flag, overridden by a subclass, picks the title and is passed to the mediator, which then sends
 * the matching trainings. Tapping a card hides any message and sends the training to the mediator.
 * Download, failure and start value objects arrive later through UpdateView and toggle the
 * progress bar and the message text. The mediator is created in OnCreateView, started in OnStart
 * and disposed in OnDestroy.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Autofac;
using Ease.Mediator.Session.ValueObjects;
using Ease.Mediator.TrainingSelection;
using Ease.Mediator.TrainingSelection.ValueObjects;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Progress.Model;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Courses
{
    /// <summary>
    /// The courses tab: a card for each training that is no mini session (name, description, progress, lock;
    /// the current one marked); choosing one opens its detail.
    /// </summary>
    public class CoursesFragment : Fragment, IMVCView
    {
        private TrainingSelectionViewMediator _mediator;
        private EaseAppState _appState;
        private ViewGroup _trainings;
        private ProgressBar _download;
        private TextView _message;

        /// <summary>
        /// True lists the mini sessions instead, and choosing one starts it.
        /// </summary>
        protected virtual bool ShowMiniSessions => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_overview_courses, container, false);
            view.FindViewById<TextView>(Resource.Id.title).SetText(ShowMiniSessions ? Resource.String.menu_minisession : Resource.String.trainings_title);
            _trainings = view.FindViewById<ViewGroup>(Resource.Id.trainings_recycler_view);
            _download = view.FindViewById<ProgressBar>(Resource.Id.downloadProgressBar);
            _message = view.FindViewById<TextView>(Resource.Id.popupMessageContent);

            _appState = App.Container.Resolve<EaseAppState>();
            // regularTrainingDetailNavigation is always the opposite of ShowMiniSessions, so only
            // regular trainings go to the detail screen.
            _mediator = App.Container.Resolve<TrainingSelectionViewMediator>(new TypedParameter(typeof(IMVCView), this),
                new NamedParameter("showMiniSessions", ShowMiniSessions), new NamedParameter("regularTrainingDetailNavigation", !ShowMiniSessions));
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is TrainingSelectionViewUpdateVO update)
            {
                // The whole list is rebuilt on each update; the cards are not reused.
                _trainings.RemoveAllViews();
                foreach (var training in update.Trainings)
                {
                    var card = LayoutInflater.From(Context).Inflate(Resource.Layout.content_training_selectioncard, _trainings, false);
                    card.FindViewById<TextView>(Resource.Id.courseTitle).Text = training.Name;
                    card.FindViewById<TextView>(Resource.Id.description).Text = training.Description;
                    var progress = card.FindViewById<ProgressBar>(Resource.Id.progress);
                    // The bar counts finished sessions by their OriginalState: 10 sessions with 3
                    // finished give 3 of 10.
                    progress.Max = training.Progress.Sessions.Count;
                    progress.Progress = training.Progress.Sessions.Values.Count(s => s.OriginalState == LevelState.Finished);
                    progress.Visibility = ViewStates.Visible;
                    card.FindViewById(Resource.Id.lockImage).Visibility = training.Unlocked ? ViewStates.Gone : ViewStates.Visible;
                    // Marks the card whose Id equals the app state's current training; at most one
                    // card matches when the ids are unique.
                    card.FindViewById(Resource.Id.overviewCellSelected).Visibility = training.Id == _appState.CurrentTrainingId ? ViewStates.Visible : ViewStates.Gone;
                    card.Click += (sender, e) =>
                    {
                        // Hides the message of an earlier failure before the new choice is sent.
                        _message.Visibility = ViewStates.Gone;
                        _mediator.SetData(new TrainingSelectedVO(training));
                    };
                    _trainings.AddView(card);
                }
            }
            else if (data is UpdateDownloadStatusVO download)
            {
                // The bar is shown only while Downloading; Progress is set in every state.
                _download.Visibility = download.DownloadStatus.State == DownloadState.Downloading ? ViewStates.Visible : ViewStates.Gone;
                _download.Progress = download.DownloadStatus.Progress;
                if (download.DownloadStatus.State == DownloadState.Error)
                {
                    // After showing the failure, the mediator is told the download popup is gone.
                    showMessage(Resource.String.session_download_failed_error_content);
                    _mediator.SetData(new DownloadPopupRemovedVO());
                }
            }
            else if (data is SessionStartFailedVO failed)
            {
                // NoInternet picks the offline text; any other failure gets the generic download
                // error.
                showMessage(failed.NoInternet ? Resource.String.session_download_failed_nointernet_content : Resource.String.session_download_failed_error_content);
            }
            else if (data is SessionStartVO)
            {
                // A session start ends the download display; the message is left as it is.
                _download.Visibility = ViewStates.Gone;
            }
        }

        private void showMessage(int text)
        {
            // Hiding the bar here means a message and the download progress never show together.
            _download.Visibility = ViewStates.Gone;
            _message.Text = GetString(text);
            _message.Visibility = ViewStates.Visible;
        }

        public override void OnDestroy()
        {
            // Disposing here ends the mediator with the fragment that created it.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
