using System.Collections.Generic;
using System.Threading.Tasks;
using Ease.Interface;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;

namespace Ease.Mediator.Welcome
{
    /// <summary>
    /// The video screen (OnBoardingVideo and VideoPlayer): sends the file named by the "videoFile" extra to
    /// the view and tracks the "trackingId" extra when one is given.
    /// </summary>
    public class OnBoardingVideoMediator : EaseThreadSafeBaseMediator
    {
        private readonly ITrackingManager _trackingManager;

        public OnBoardingVideoMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelperFactory, ITrackingManager trackingManager)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
        {
            _trackingManager = trackingManager;
        }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            string trackingId;
            if (viewExtraData.TryGetValue("trackingId", out trackingId))
            {
                _trackingManager?.TrackEvent(trackingId);
            }

            string videoFile;
            viewExtraData.TryGetValue(ViewExtraDataEnums.VideoPlayerViewExtraData.videoFile.ToString(), out videoFile);
            UpdateView(new PlayVideoVO(videoFile));
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The video file (an asset name) the view plays.
    /// </summary>
    public class PlayVideoVO : IViewValueObject
    {
        public string VideoFile { get; }

        public PlayVideoVO(string videoFile)
        {
            VideoFile = videoFile;
        }
    }
}
