/*
 * Registers this app's background tasks with the thread-safe schedule manager. Init creates
 * welcome, full-survey and short-survey tasks, each from an injected factory and with its trigger,
 * and OnUserChanged does the same for the rating and bridge-update tasks. Each task first restores
 * its saved state and is added only in the continuation of that restore. The bridge task is also
 * run right after it is added.
 */
using System;
using NNBridge.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;


namespace Ease.Schedulemanager
{
    public class EaseScheduledTasksManager : ThreadSafeScheduledTasksManager
    {		
        public const string SHOW_WELCOME_OPTIONS_TRIGGER = "showWelcomeOptions";

        private readonly UpdateBridgeTask<Model.ViewEnumeration>.Factory _updateBridgeTaskFactory;
		private readonly Tasks.EaseRatingTask.Factory _showRatingTaskFactory;
        private readonly ShowWelcomeMessageTask.Factory _showWelcomeFactory;
        private readonly Tasks.AfterSessionSurveyMessageTask.Factory _surveyTaskFactory;
        private readonly Tasks.AfterSessionShortSurveyMessageTask.Factory _shortSurveyTaskFactory;

        public EaseScheduledTasksManager(ILogger logger,
                                         UpdateBridgeTask<Model.ViewEnumeration>.Factory updateBridgeTaskFactory,
                                         Tasks.EaseRatingTask.Factory showRatingTaskFactory,
                                         ShowWelcomeMessageTask.Factory showWelcomeFactory,
                                         Tasks.AfterSessionSurveyMessageTask.Factory surveyTaskFactory,
                                         Tasks.AfterSessionShortSurveyMessageTask.Factory shortSurveyTaskFactory) : base(logger)
        {
			_updateBridgeTaskFactory = updateBridgeTaskFactory;
			_showRatingTaskFactory = showRatingTaskFactory;
            _showWelcomeFactory = showWelcomeFactory;
            _surveyTaskFactory = surveyTaskFactory;
            _shortSurveyTaskFactory = shortSurveyTaskFactory;
        }
			

        public override void Init()
        {
            // Base setup runs before any app task is added.
            base.Init();

            try
            {
                var welcomeTask = _showWelcomeFactory(new GenericScheduleTaskTrigger("showWelcome"));
                // ContinueWith is given no options, so the task is added even if RecoverState
                // faults, and AddTask runs on the continuation's thread rather than on the
                // caller's.
                welcomeTask.RecoverState().ContinueWith((arg) => 
                {
                    AddTask(welcomeTask);
                });

                var surveyTask = _surveyTaskFactory(new GenericScheduleTaskTrigger(Tasks.AfterSessionSurveyMessageTask.Trigger));
                surveyTask.RecoverState().ContinueWith((arg) => 
                {
                    AddTask(surveyTask);
                });

                var shortSurveyTask = _shortSurveyTaskFactory(new GenericScheduleTaskTrigger(Tasks.AfterSessionShortSurveyMessageTask.Trigger));
                shortSurveyTask.RecoverState().ContinueWith((arg) => 
                {
                    AddTask(shortSurveyTask);
                });
            }
			catch (Exception e) {}
        }

        public override void OnUserChanged()
        {
            base.OnUserChanged();

            try
            {
                // A new rating task is created on every user change, after the base has handled
                // the change.
                var showRatingTask = _showRatingTaskFactory(new GenericScheduleTaskTrigger("showRating"));
                showRatingTask.RecoverState().ContinueWith((arg) => 
                {
                    AddTask(showRatingTask);
                });

                var updateBridgeTask = _updateBridgeTaskFactory(60);
                updateBridgeTask.RecoverState().ContinueWith((arg) => 
                {
                    AddTask(updateBridgeTask);
                    // The bridge update is started at once instead of waiting for its trigger;
                    // this happens only after its state has been restored.
                    updateBridgeTask.Run();
                });
            }
            catch (Exception){}
        }
    }
}
