/*
 * Drives the detail screen for one training and reacts when the user picks that training or one of
 * its sessions. ViewStarted reads the training id and type from the view's extra data, looks up
 * premium status and the current user, loads detailed progress and pushes it to the view.
 * ProcessViewData then handles a TrainingSelectedVO using those cached fields, so ViewStarted must
 * run first. A selection either records the session and training in the app state and moves on or
 * refreshes the view, or, when access is denied, opens checkout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Ease.Interface;
using Ease.Mediator.TrainingSelection.ValueObjects;
using Ease.Model;
using Ease.Progress;
using Ease.Progress.Model;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;

namespace Ease.Mediator.TrainingSelection
{
    /// <summary>
    /// Handles the detail view of a single training
    /// </summary>
    public class TrainingDetailMediator : EaseThreadSafeBaseMediator
    {
        #region Fields

        private readonly IUserManager _userManager;
        private readonly IInventoryManager _inventoryManager;
        private readonly SessionProgressDatabaseAccessor _sessionProgressDatabaseAccessor;
        private readonly ITrackingManager _trackingManager;
        private IGenericDataAccessor _genericDataAccessor;

        /// <summary>
        /// Filled only by ViewStarted; until then they hold 0/false, which ProcessViewData would
        /// read as a free type-0 training.
        /// </summary>
        private int _trainingId;
        private int _trainingType;
        private bool _isPremium;
        private int _userId;

        #endregion

        #region Ctors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="viewManager"></param>
        /// <param name="logger"></param>
        /// <param name="scheduledTasksManager"></param>
        /// <param name="appState"></param>
        /// <param name="uIThreadDispatcher"></param>
        /// <param name="userFeedbackHelperFactory">IUserFeedbackHelper</param>
        /// <param name="userManager"></param>
        /// <param name="inventoryManager"></param>
        /// <param name="sessionProgressDatabaseAccessor"></param>
        /// <param name="trackingManager"></param>
        /// <param name="genericDataAccessor"></param>
        public TrainingDetailMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUserFeedbackHelper userFeedbackHelperFactory, IUserManager userManager, IInventoryManager inventoryManager, SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor, IUIThreadDispatcher uIThreadDispatcher, ITrackingManager trackingManager, IGenericDataAccessor genericDataAccessor) : base(view, viewManager, logger, scheduledTasksManager, appState, uIThreadDispatcher, userFeedbackHelperFactory)
        {
            _userManager = userManager;
            _inventoryManager = inventoryManager;
            _trackingManager = trackingManager;
            _sessionProgressDatabaseAccessor = sessionProgressDatabaseAccessor;
            _genericDataAccessor = genericDataAccessor;
        }

        #endregion

        #region Base

        /// <summary>
        /// Reacts to a selected training or session
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is TrainingSelectedVO)
            {
                var selectedTraining = (TrainingSelectedVO)data;

                // Type 0 counts as free; any other type needs premium. Example: type 2 for a
                // non-premium user falls to the checkout branch.
                if (_isPremium || _trainingType == 0) //check if training is premium
                {
                    bool shouldNavigateToSession = selectedTraining.ShouldNavigate;

                    // Both branches leave CurrentSessionId equal to SelectedSessionId; -1 stands
                    // for no session chosen.
                    if (selectedTraining.SelectedSessionId != -1)
                    {
                        ((EaseAppState)_appState).CurrentSessionId = selectedTraining.SelectedSessionId;
                    }
                    else
                    {
                        ((EaseAppState)_appState).CurrentSessionId = -1;
                    }

                    // Choosing a different training than the one in the app state saves it for
                    // this user and forces navigation even when ShouldNavigate is false.
                    if (((EaseAppState)_appState).CurrentTrainingId != _trainingId)
                    {
                        ((EaseAppState)_appState).CurrentTrainingId = _trainingId;
                        // The id is stored as text under the user's id, so a reader must parse it
                        // back to an int.
                        await _genericDataAccessor.SetValue(new GenericDataTable(_userId, "lastSelectedTrainingId", _trainingId.ToString()));
                        shouldNavigateToSession = true;
                    }

                    if (shouldNavigateToSession)
                    {
                        _actionViewManager.JumpToView(ViewEnumeration.SessionOverview, ViewMangerTansition.SlideLeft, new Dictionary<string, string>());
                    }
                    else
                    {
                        // Staying on this screen, the view is refreshed with the selection object
                        // itself rather than with progress data.
                        UpdateView(data);
                    }

                    // Set after every permitted selection, whether or not navigation happened.
                    _scheduledTasksManager.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
                }
                else
                {
                    // Denied selections change neither the app state nor the stored last training.
                    _actionViewManager.JumpToView(ViewEnumeration.Checkout, ViewMangerTansition.NoTransition, new Dictionary<string, string>());
                }

            }
        }

        /// <summary>
        /// Loads data for selected season/trainig to populate the view
        /// </summary>
        /// <param name="viewExtraData">Extra data passed to view</param>
        /// <returns></returns>
        protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            // The null-conditional call skips tracking when no tracking manager was injected; the
            // event name is the view name lowercased with a "v_" prefix.
            _trackingManager?.TrackEvent(String.Format("v_{0}", ViewEnumeration.TrainingDetailView.ToString().ToLower()));

            // Both keys must be present and numeric: a missing key throws KeyNotFoundException and
            // a non-numeric value throws FormatException, aborting the load.
            _trainingId = Int32.Parse(viewExtraData[ViewExtraDataEnums.DashboardViewExtraData.LoadTraining.ToString()]);
            _trainingType = Int32.Parse(viewExtraData[ViewExtraDataEnums.DashboardViewExtraData.TrainingType.ToString()]);
            // Premium status is read once per view start and cached, so a purchase made while this
            // view stays open is not seen until ViewStarted runs again.
            _isPremium = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);
            _userId = await _userManager.GetCurrntUserId(false);
            // Passes the same access expression that ProcessViewData uses for its access check, so
            // the loaded progress matches the access rule.
            TrainingDetailedProgressVO trainingDetailedInfo = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(_userId, _trainingId, (_isPremium || _trainingType == 0), false); //check if training is premium
            UpdateView(trainingDetailedInfo);
        }
        #endregion

    }
}
