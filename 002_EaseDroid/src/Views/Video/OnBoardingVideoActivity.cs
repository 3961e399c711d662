/*
 * A video screen. On start it passes the intent extras to the mediator, which answers with a
 * PlayVideoVO, and UpdateView sets that file as the video path and starts it. The close button
 * finishes the screen, and OnDestroy stops playback before disposing the mediator.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator.Welcome;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Video
{
    /// <summary>
    /// Plays the video of the extra "videoFile"; the close button goes back.
    /// </summary>
    [Activity]
    public class OnBoardingVideoActivity : AppCompatActivity, IMVCView
    {
        private OnBoardingVideoMediator _mediator;
        private VideoView _video;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_onboarding_video);

            _video = FindViewById<VideoView>(Resource.Id.exoplayervideoview);
            FindViewById<Button>(Resource.Id.closeVideoButton).Click += (sender, e) => Finish();
            _mediator = App.Container.Resolve<OnBoardingVideoMediator>(new TypedParameter(typeof(IMVCView), this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so the mediator sends the file again and the video restarts
            // each time the screen returns.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            // Only PlayVideoVO is handled here; no popups are shown and other value objects are
            // ignored.
            if (data is PlayVideoVO play)
            {
                _video.SetVideoPath(play.VideoFile);
                _video.Start();
            }
        }

        protected override void OnDestroy()
        {
            // Playback stops before the mediator is disposed.
            _video.StopPlayback();
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
