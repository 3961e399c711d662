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

namespace Ease.Droid.Views.Sessions
{
    /// <summary>
    /// The current training: its sessions, the current one, and the play button that prepares it.
    /// </summary>
    public class SessionOverviewFragment : Fragment, IMVCView
    {
        private SessionOverviewMediator _mediator;
        private ILanguage _language;
        private TextView _courseTitle;
        private TextView _sessionTitle;
        private ViewGroup _sessions;
        private ProgressBar _download;
        private SessionProgressDataVO _currentSession;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_session_overview, container, false);
            _courseTitle = view.FindViewById<TextView>(Resource.Id.courseTitle);
            _sessionTitle = view.FindViewById<TextView>(Resource.Id.sessionCardTitle);
            _sessions = view.FindViewById<ViewGroup>(Resource.Id.sessionsOveview);
            _download = view.FindViewById<ProgressBar>(Resource.Id.downloadProgressBar);
            view.FindViewById<Button>(Resource.Id.playButton).Click += (sender, e) =>
            {
                if (_currentSession != null)
                {
                    _mediator.SetData(new PrepareSessionVO(_currentSession));
                }
            };

            _language = App.Container.Resolve<ILanguage>();
            _mediator = App.Container.Resolve<SessionOverviewMediator>(new TypedParameter(typeof(IMVCView), this));
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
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
                _sessions.RemoveAllViews();
                foreach (var session in progress.Sessions.OrderBy(s => s.Key))
                {
                    _sessions.AddView(new TextView(Context) { Text = sessionTitle(progress.TrainingId, session.Key) + " (" + session.Value.State + ")" });
                }
                _currentSession = progress.Sessions[progress.CurrentPosition];
                _sessionTitle.Text = sessionTitle(progress.TrainingId, progress.CurrentPosition);
            }
            else if (data is UpdateDownloadStatusVO download)
            {
                _download.Visibility = download.DownloadStatus.State == DownloadState.Downloading ? ViewStates.Visible : ViewStates.Gone;
                _download.Progress = download.DownloadStatus.Progress;
            }
            else if (data is SessionStartVO)
            {
                _download.Visibility = ViewStates.Gone;
                _mediator.SetData(new SessionStartVO());
            }
        }

        private string sessionTitle(int trainingId, int position)
        {
            return _language.GetString(AppLanguageConstants.TrainingSessionTitle + trainingId + "_" + position);
        }

        public override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
