/*
 * Backs the debug screen, which reads and writes a per-user training config variant. When the view
 * starts, it looks up the current user id, reads the stored variant and sends it to the view with
 * the push notification token. When the view submits settings, it stores the chosen variant under
 * a debug key, asks the training manager to update its config, reads the variant again, logs it
 * and sends it back to the view. The steps are chained with continuations and unwrapped, so they
 * run in order and ProcessViewData waits for the whole chain.
 */
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using System;
using System.Threading.Tasks;
using Ease.Model;
using Ease.Mediator.Debug.ValueObjects;
using Ease.Training;
using static SynaptikonFramework.Xamarin.MVC.Model.ABTestManager;
using SynaptikonFramework.Xamarin.Feedback;
using Ease.Interface;
using SynaptikonFramework.Interfaces.System;

namespace Ease.Mediator.Debug
{
	public class DebugViewerMediator : EaseThreadSafeBaseMediator
	{
		private readonly IGenericDataAccessor _genericDataAccessor;
		private readonly IUserManager _userManager;
		private readonly ITrainingManager _traningManager;
		private readonly IXamarinAppConfiguration _appConfig;

		public DebugViewerMediator(
			IMVCView view,
			IEaseViewManager viewManager,
			ILogger logger,
			IScheduledTasksManager scheduledTasksManager,
			EaseAppState appState,
			IGenericDataAccessor genericDataAccessor,
			IUserManager userManager,
			ITrainingManager trainingManager,
			IXamarinAppConfiguration appConfig,
			IUserFeedbackHelper userFeedbackHelperFactory,
			IUIThreadDispatcher iUIThreadDispatcher
			)
			: base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher,userFeedbackHelperFactory)
		{
			_traningManager = trainingManager;
			_appConfig = appConfig;
			_userManager = userManager;
			_genericDataAccessor = genericDataAccessor;
		}


		protected async override Task ProcessViewData(IViewValueObject data)
		{
			// The base mediator handles every value object before the debug-specific branches
			// below.
			await base.ProcessViewData(data);
			if (data is ViewStartedVO)
			{
				// The view is updated from a continuation, off the calling context. The inner task
				// is unwrapped, so ProcessViewData waits for the lookup and UpdateView and sees
				// their errors.
				await _userManager.GetCurrntUserId().ContinueWith((getCurrntUserIdTask) =>
				{
					// The variant is read from "trainingConfingVarinat". This is a different key
					// from the "debug_" key written in the branch below.
					return _genericDataAccessor.GetValueForKey("trainingConfingVarinat", getCurrntUserIdTask.Result)
						  .ContinueWith( (trainingVariantTask) =>
							  UpdateView(new DebugSettingsUpdateVO(trainingVariantTask.Result.Value, _appConfig.PushNotificationToken)));
				}).Unwrap();
			}
			else if(data is DebugSettingsUpdateVO)
			{
				await _userManager.GetCurrntUserId().ContinueWith((getCurrntUserIdTask) =>
				{
					// An empty selection is stored as "NO_VALUE", not as an empty string. Both
					// branches write under the key "debug_" plus the JsonLayout test name.
					GenericDataTable varinatToSet = ((DebugSettingsUpdateVO)data).TrainingVarinat == "" ?
						new GenericDataTable(getCurrntUserIdTask.Result, "debug_" + ABTest.JsonLayout.ToString(), "NO_VALUE") :
						new GenericDataTable(getCurrntUserIdTask.Result, "debug_" + ABTest.JsonLayout.ToString(), ((DebugSettingsUpdateVO)data).TrainingVarinat);
					// The training config update starts only after the SetValue task has
					// completed.
					return _genericDataAccessor.SetValue(varinatToSet)
					.ContinueWith(arg =>{
						return _traningManager.UpdateConfig()
							 .ContinueWith(updateTraininTask =>
							 {
								 // Returning a task here produces a nested task, which the next
								 // continuation has to unwrap with a double Result.
								 return _genericDataAccessor.GetValueForKey("trainingConfingVarinat", getCurrntUserIdTask.Result);
							 })
						   .ContinueWith(getCurrentVarinatTask =>
						   {
							   // The outer Result is the read task, and the inner Result blocks
							   // this continuation until the value has been read after the config
							   // update.
							   _logger.LogMessage(LogLevel.LogDebug, "current after all: " + getCurrentVarinatTask.Result.Result.Value);
							   UpdateView(new TraningConfigVariantUpdateResultVO(getCurrentVarinatTask.Result.Result.Value));
						   });
					}).Unwrap();
				}).Unwrap();
			}
		}
	}
}
