/*
 * The session player screen. OnCreate binds the views and resolves a mediator with this activity
 * as its view. Every tap is sent to the mediator as a value object, and the mediator answers
 * through UpdateView, which stores the last reported state and duration that the seek and close
 * handlers read. Each seek button sends the start and end of a pan at once. Closing a playing or
 * paused session sends Stop and sets _closing, and the activity finishes only when a Saved state
 * comes back.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator.Session;
using Ease.Mediator.Session.ValueObjects;
using Ease.Training;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Sessions
{
    /// <summary>
    /// The session player: its state, the progress and the controls. The play button toggles; a step of the
    /// seek bar is a whole pan gesture (pause, seek, play again). Closing (or back) stops a session that is
    /// still going and leaves once it is saved.
    /// </summary>
    [Activity]
    public class SessionDetailActivity : AppCompatActivity, IMVCView
    {
        /// <summary>
        /// Number of seek buttons. Button i seeks to i/10 of the session, so the labels run from 0%
        /// to 90% and there is no 100% step.
        /// </summary>
        private const int SeekSteps = 10;

        private SessionDetailViewMediator _mediator;
        private TextView _state;
        private TextView _progressText;
        private ProgressBar _progress;
        private Button _play;
        /// <summary>
        /// The last state the mediator reported. It stays Unknown until the first
        /// CurrentSessionInfoVO arrives, so until then seeking does nothing and closing finishes at
        /// once.
        /// </summary>
        private SessionState _sessionState = SessionState.Unknown;
        /// <summary>
        /// Duration from the last CurrentSessionInfoVO whose duration was nonzero, and 0 before any
        /// such update.
        /// </summary>
        private int _sessionLength;
        /// <summary>
        /// Set only when close sends Stop. UpdateView checks it so that a later Saved state ends
        /// the screen.
        /// </summary>
        private bool _closing;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_session_detail);
            _state = FindViewById<TextView>(Resource.Id.message);
            _progressText = FindViewById<TextView>(Resource.Id.progressText);
            _progress = FindViewById<ProgressBar>(Resource.Id.sessionProgressView);
            _play = FindViewById<Button>(Resource.Id.playButton);

            // The TypedParameter fills the mediator's IMVCView constructor argument with this
            // activity.
            _mediator = App.Container.Resolve<SessionDetailViewMediator>(new TypedParameter(typeof(IMVCView), this));
            _play.Click += (sender, e) => _mediator.SetData(new PlayerControlVO(PlayerControlVO.TYPE.Toggle));
            FindViewById<Button>(Resource.Id.closeButton).Click += (sender, e) => close();
            var seekBar = FindViewById<ViewGroup>(Resource.Id.seekBarContainer);
            for (int i = 0; i < SeekSteps; i++)
            {
                // A fresh local for each iteration, so each button keeps its own value. For
                // example, i = 3 gives 0.3 and the label "30%".
                var fraction = i / (float)SeekSteps;
                var step = new Button(this) { Text = (i * 100 / SeekSteps) + "%" };
                step.Click += (sender, e) =>
                {
                    // Began and Ended are sent back to back, so one tap pauses, seeks and plays
                    // again when the session is playing or paused.
                    seek(PanGestureState.Began, fraction);
                    seek(PanGestureState.Ended, fraction);
                };
                seekBar.AddView(step);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Sent on every start, not only the first. A null Intent or null extras give an empty
            // dictionary.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public override void OnBackPressed()
        {
            // Base is not called, so back never leaves directly; it goes through the same
            // stop-then-finish path as the close button.
            close();
        }

        /// <summary>
        /// A playing session is paused while the position is dragged and plays on from where it is let go.
        /// </summary>
        private void seek(PanGestureState state, float fraction)
        {
            // Began pauses only a playing session. Ended also accepts Paused, so a paused session
            // is moved and then played.
            var playing = _sessionState == SessionState.Playing;
            if (state == PanGestureState.Began && playing)
            {
                _mediator.SetData(new PlayerControlVO(PlayerControlVO.TYPE.Pause));
            }
            else if (state == PanGestureState.Ended && (playing || _sessionState == SessionState.Paused))
            {
                // The length is sent with the fraction; for example 0.3 of 600000 ms.
                _mediator.SetData(new SessionProgressUpdateVO(fraction, _sessionLength));
                _mediator.SetData(new PlayerControlVO(PlayerControlVO.TYPE.Play));
            }
        }

        private void close()
        {
            // Only a running session is stopped first. Every other state, including Unknown,
            // finishes straight away.
            if (_sessionState == SessionState.Playing || _sessionState == SessionState.Paused)
            {
                _closing = true;
                _mediator.SetData(new PlayerControlVO(PlayerControlVO.TYPE.Stop));
            }
            else
            {
                Finish();
            }
        }

        public void UpdateView(IViewValueObject data)
        {
            // Data that Popups handles goes no further.
            if (Popups.Show(this, data, _mediator))
            {
                return;
            }
            if (data is CurrentSessionInfoVO info)
            {
                _sessionState = info.State;
                // A zero duration keeps the earlier length and progress maximum.
                if (info.Duration != 0)
                {
                    _sessionLength = _progress.Max = info.Duration;
                }
                _state.Text = info.State.ToString();
                _play.Text = info.State == SessionState.Playing ? "❚❚" : "▶";
                // Finishes only for a save that follows this screen's own close. A Saved state
                // without _closing leaves the screen open.
                if (info.State == SessionState.Saved && _closing)
                {
                    Finish();
                }
            }
            else if (data is SessionProgressUpdateVO progress)
            {
                // The maximum is reset from each update's own length, not from _sessionLength.
                _progress.Max = progress.SessionLength;
                _progress.Progress = (int)progress.Progress;
                _progressText.Text = time((int)progress.Progress) + " / " + time(progress.SessionLength);
            }
        }

        private static string time(int milliseconds)
        {
            // Milliseconds as minutes:seconds with the seconds padded to two digits. For example,
            // 125000 gives "2:05" and 3600000 gives "60:00", because minutes are neither padded
            // nor capped.
            return (milliseconds / 60000) + ":" + (milliseconds / 1000 % 60).ToString("00");
        }

        protected override void OnDestroy()
        {
            // The mediator is disposed before the base teardown.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
