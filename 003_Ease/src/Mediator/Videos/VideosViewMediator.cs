/*
 * Drives the videos list view. On each view start it checks the user's premium status, and on the
 * first start or after that status changes it sends three fixed video items to the view. When the
 * view reports a selected video, the mediator records that a video was started and jumps to the
 * player view with the item's file name. The next start of this view then sets the showRating
 * trigger once and clears the flag.
 */
using System.Threading.Tasks;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager.Interfaces;
using Ease.Mediator.Videos.ValueObjects;
using Ease.Model;
using System.Diagnostics;
using System.Collections.ObjectModel;

using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Language;
using System.Collections.Generic;
using static SynaptikonFramework.Interfaces.Inventory.InventoryEnums;

namespace Ease.Mediator.Videos
{
	public class VideosViewMediator : EaseThreadSafeBaseMediator
	{
		private IInventoryManager _inventoryManager;
		private ILanguage _language;

		private bool _dataLoaded;
		private bool _premiumState;

		/// <summary>
		/// Set when a video is opened and cleared at the end of every ViewStarted, so the rating
		/// trigger fires on only one return.
		/// </summary>
		private bool _startedVideo;

		public VideosViewMediator(IMVCView view, Interface.IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, Model.EaseAppState appState, IInventoryManager inventoryManager, ILanguage language, IUserFeedbackHelper userFeedbackHelperFactory, IUIThreadDispatcher iUIThreadDispatcher) : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelperFactory)
		{
			_inventoryManager = inventoryManager;
			_language = language;
		}

		protected override async Task ProcessViewData(IViewValueObject data)
		{
			await base.ProcessViewData(data);

			if (data is VideoSelectedVO)
			{
				_logger.LogMessage(LogLevel.Debug, "Play video here. " + ((VideoSelectedVO)data).Video.FileName);

				// Set before the jump so the flag is already true when this view starts again.
				_startedVideo = true;
				_viewManager.JumpToView(ViewEnumeration.VideoPlayer, ViewMangerTansition.Hop_In_Animation, new System.Collections.Generic.Dictionary<string, string>{
					{ViewExtraDataEnums.VideoPlayerViewExtraData.videoFile.ToString(), ((VideoSelectedVO)data).Video.FileName}
				});
			}
		}

		/// <summary>
		/// ViewStarted reads indexes 0 to 2 to pair each file with its text keys.
		/// </summary>
		public static readonly ReadOnlyCollection<string> VideoFiles = new ReadOnlyCollection<string>(new string[] { "now.mp4", "autopilot.mp4", "ease_wirkung.mp4" });

		protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
		{
			var premiumState = await _inventoryManager.IsUserHavingStatus (UserStatus.Premium);

			// Example: the first start builds the list, a later start with the same premium status
			// skips it, and a status change rebuilds and resends it.
			if (!_dataLoaded || _premiumState != premiumState)
			{
				_premiumState = premiumState;
				_dataLoaded = true;

				var videoList = new List<VideoSelectionItemVO>();
				videoList.Add(new VideoSelectionItemVO(VideoFiles[0], "first_video_name", "first_video_description", "video_now", true, _language));
				videoList.Add(new VideoSelectionItemVO(VideoFiles[1], "second_video_name", "second_video_description", "video_autopilot", true, _language));
				videoList.Add(new VideoSelectionItemVO(VideoFiles[2], "third_video_name", "third_video_description", "video_effect", true, _language));

				UpdateView(new VideosViewUpdateVO(videoList.ToArray()));
			}

			if (_startedVideo)
			{
				_scheduledTasksManager.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
			}

			_startedVideo = false;
		}
	}
}
