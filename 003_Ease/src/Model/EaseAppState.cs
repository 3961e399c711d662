/*
 * Keeps the Ease app's current training id, current session id and mini-session flag on top of
 * BaseAppState. Setting CurrentTrainingId to a new value starts an asynchronous file check through
 * the file manager, but only for a user with active inventory status or a debug user. That check
 * reads CurrentSessionId to choose between a specific session and the next session, so set the
 * session id before the training id. Setting ShowMiniSession to true raises
 * ShowMiniSessionTriggered. Reset puts all three values back to their defaults.
 */
using Ease.Model.FileManager;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Interfaces.User;
using System;
using System.Threading.Tasks;

namespace Ease.Model
{
    public class EaseAppState : BaseAppState
    {
        public delegate void ShowMiniSessionTriggeredDelegate();

        public event ShowMiniSessionTriggeredDelegate ShowMiniSessionTriggered;

        public int[] BalloonColours = new int[] { 15451498, 15300454, 16033963, 8317415, 7911083, 13687134 };

        /// <summary>
        /// Id of the session the user currently has started.
        /// </summary>
        public int CurrentSessionId { get; set; } = -1;

        /// <summary>
        /// -1 means no training is selected; Reset writes this field directly.
        /// </summary>
        private int _currentTrainingId = -1;

        private readonly IFileManager _fileManager;
        private readonly IUserManager _userManager;
        private readonly IInventoryManager _inventoryManager;

        /// <summary>
        /// The logger and tracking manager go to the base class; the other three managers are kept
        /// for the download check.
        /// </summary>
        public EaseAppState(ILogger logger, IFileManager fileManager, ITrackingManager trackingManager, IUserManager userManager, IInventoryManager inventoryManager) : base(logger,
                                                                                                                                                                   trackingManager)
        {
            _fileManager = fileManager;
            _userManager = userManager;
            _inventoryManager = inventoryManager;
        }

        public int CurrentTrainingId {
            get {
                return _currentTrainingId;
            }
            set {
                if (_currentTrainingId != value)
                {   // only trigger if the value actually changed
                    _currentTrainingId = value;
                    // The returned Task is not awaited, so the setter returns first and
                    // CurrentSessionId is read only once the user checks have finished.
                    CheckAndDownloadFilesForTraining();
                }
            }
        }

        private async Task CheckAndDownloadFilesForTraining()
        {
            // This is awaited before the status check, so it runs even for an active user.
            bool isDebug = await _userManager.IsCurrentUserDebugUser();
            if (await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.active) || isDebug)
            {
                // With no session chosen (-1), the file manager is asked for the training's next
                // session instead.
                if (CurrentSessionId != -1)
                {
                    // -1 asks for the default variation.
                    _fileManager.CheckAndDownloadFilesForSession(_currentTrainingId, CurrentSessionId, -1);
                }
                else
                {
                    _fileManager.CheckAndDownloadNextSessionForTraining(_currentTrainingId);
                }

            }
        }

        private bool _showMiniSession;

        public bool ShowMiniSession
        {
            get
            {
                return _showMiniSession;
            }
            set
            {
                _showMiniSession = value;
                // Each assignment of true raises the event again, even if the flag was already
                // true; assigning false only stores it.
                if (_showMiniSession)
                {
                    ShowMiniSessionTriggered?.Invoke();
                }
            }
        }

        /// <summary>
        /// The backing field is written directly, so no download starts.
        /// </summary>
        public void Reset()
        {
            _currentTrainingId = -1;
            CurrentSessionId = -1;
            _showMiniSession = false;
        }
    }
}
