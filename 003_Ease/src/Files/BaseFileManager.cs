/*
 * Downloads session audio files into a media/audio folder under a platform base path, one download
 * at a time, through a web client that subclasses supply. The public check methods look up a
 * session for the current user and pass it to updateDownloadQueue. When the session's file is
 * missing and the device is online, that method puts the session at the head of a shared queue and
 * calls startDownloading. startDownloading fetches signed access parameters when the cached ones
 * are missing or near expiry, builds a signed URL for the queue head and hands it to the client.
 * The client's completion event runs downloadDataCompleted, which saves or deletes the file,
 * removes the session, raises DownloadSingleFileCompleted and starts the next queued session;
 * _threadLock guards the queue throughout.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Ease.Model.FileManager;
using Ease.Progress;
using Ease.Training;
using Newtonsoft.Json;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

#endregion

namespace Ease.Files
{
    public abstract class BaseFileManager : IFileManager
    {
        /// <summary>
        /// Signature of the client's progress report; the progress value is copied unchanged into
        /// the status that DownloadProgressEvent carries.
        /// </summary>
        public delegate void DownloadProgressHandler(string downloadingFileName, int progress, SessionVO session);

        /// <summary>
        /// Signature of the client's completion report; when error is non-null, bytes are ignored
        /// and any file already at the target path is deleted.
        /// </summary>
        public delegate void DownloadCompleteHandler(string downloadingFileName, byte[] bytes, Exception error, SessionVO session);

        /// <summary>
        /// Download client created once by CreateWebClient. Its two events are wired in the
        /// constructor, and IsBusy is checked before each new download starts.
        /// </summary>
        protected interface IWebClient
        {
            event DownloadCompleteHandler DownloadComplete;

            event DownloadProgressHandler Progress;

            bool IsBusy { get; }

            /// <summary>
            /// downloadDataCompleted builds the local save path from the name it gets back in
            /// DownloadComplete and removes the session it gets back from the queue, so the client
            /// needs to report back the filename and session passed here.
            /// </summary>
            void DownloadDataAsync(Uri uri, string filename, SessionVO session);
        }

        /// <summary>
        /// Backing delegates for the explicitly implemented IFileManager events; listeners
        /// subscribe through an IFileManager reference, and the delegates are invoked directly
        /// after a null check.
        /// </summary>
        private EventHandler _downloadSingleFileCompleted;

        private EventHandler _downloadProgressEvent;

        /// <summary>
        /// Relative to GetBasePath; every local audio path this class builds sits under this
        /// folder.
        /// </summary>
        public const string AUDIO_FILES_FOLDER = "media/audio";

        /// <summary>
        /// JSON field names of the signed-access response mapped onto MediaConfigGet; they match
        /// the query parameter names appended to each download URL.
        /// </summary>
        public const string JSON_PROPERTY_BASE_URL = "BaseUrl";
        public const string JSON_PROPERTY_EXPIRES = "Expires";
        public const string JSON_PROPERTY_POLICY = "Policy";
        public const string JSON_PROPERTY_SIGNATURE = "Signature";
        public const string JSON_PROPERTY_KEY_PAIR_ID = "Key-Pair-Id";

        private readonly IInventoryManager _inventoryManager;
        private readonly TrainingDatabaseAccessor _trainingDatabaseAccessor;
        private readonly SessionProgressDatabaseAccessor _sessionProgressDatabaseAccessor;
        private readonly ILogger _logger;
        private readonly IRestAPIManager _restAPIManager;
        private readonly IUserManager _userManager;

        /// <summary>
        /// Sessions waiting for download; index 0 is the entry startDownloading hands to the
        /// client. Guarded by _threadLock.
        /// </summary>
        private List<SessionVO> _fileDownloadQueue;
        /// <summary>
        /// Cached signed access parameters, refreshed by getMediaConfig when missing or within five
        /// minutes of expiry and cleared by Reset.
        /// </summary>
        private MediaConfigGet _mediaConfig;
        private IWebClient _fileDownloadWebClient;
        private object _threadLock;

        /// <summary>
        /// startDownloading proceeds only while this is not Downloading; it is set to Completed or
        /// Error after each finished download and to Error when no valid access parameters can be
        /// obtained.
        /// </summary>
        public DownloadState State { get; private set; }

        public BaseFileManager(
            ILogger logger,
            IInventoryManager inventoryManager,
            TrainingDatabaseAccessor trainingDatabaseAccessor,
            IRestAPIManager restAPIManager,
            IUserManager userManager,
            SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor
            )
        {
            _inventoryManager = inventoryManager;
            _trainingDatabaseAccessor = trainingDatabaseAccessor;
            _logger = logger;
            _userManager = userManager;
            _restAPIManager = restAPIManager;
            _fileDownloadQueue = new List<SessionVO>();
            // Created once here, so every download this manager starts reports back through
            // downloadDataCompleted and downloadProgressedHandler.
            _fileDownloadWebClient = CreateWebClient();
            _fileDownloadWebClient.DownloadComplete += downloadDataCompleted;
            _fileDownloadWebClient.Progress += downloadProgressedHandler;
            _threadLock = new object();
            _sessionProgressDatabaseAccessor = sessionProgressDatabaseAccessor;
        }

        event EventHandler IFileManager.DownloadSingleFileCompleted
        {
            add
            {
                _downloadSingleFileCompleted += value;
            }

            remove
            {
                _downloadSingleFileCompleted -= value;
            }
        }

        event EventHandler IFileManager.DownloadProgressEvent
        {
            add
            {
                _downloadProgressEvent += value;
            }

            remove
            {
                _downloadProgressEvent -= value;
            }
        }


        /// <summary>
        /// Maps a relative name or session URL to an absolute path; for example, base path /docs
        /// and a/b.mp3 give /docs/media/audio/a/b.mp3.
        /// </summary>
        public string GetAudioFilePath(string fileName)
        {
            return System.IO.Path.Combine(AudioFileDirectory(), fileName);
        }

        public string AudioFileDirectory()
        {
            var documentsFolder = GetBasePath();

            return System.IO.Path.Combine(documentsFolder, AUDIO_FILES_FOLDER);
        }

        /// <summary>
        /// Takes the session at the user's current position in the training progress and queues it
        /// for download. The method is async void, so the caller gets no status back.
        /// progress.Sessions is indexed by CurrentPosition directly, so that position must lie
        /// inside the list.
        /// </summary>
        public async void CheckAndDownloadNextSessionForTraining(int trainingId)
        {
            var userId = await _userManager.GetCurrntUserId();
            //Get all sessions of current training
            var sessions = await _trainingDatabaseAccessor.GetTrainingSessions(trainingId, userId);
            //Get session which is next session -> last played session
            var userhasSubscription = await _inventoryManager.IsUserHavingStatus(InventoryEnums.UserStatus.Premium);
            var progress = await _sessionProgressDatabaseAccessor.GetTrainingDetailedInfo(userId, trainingId, userhasSubscription);
            // If no training session has the ID from the progress record, null goes on to
            // updateDownloadQueue, which reports Error.
            var lastPlayedSession = sessions.FirstOrDefault(x => x.SessionId == progress.Sessions[progress.CurrentPosition].SessionId);

            await updateDownloadQueue(lastPlayedSession);
        }

        /// <summary>
        /// Loads the requested session for the current user, passing variation through to the
        /// accessor unchanged, and returns the status updateDownloadQueue gives for it.
        /// </summary>
        public async Task<SessionDownloadStatusVO> CheckAndDownloadFilesForSession(int trainingId, int sessionId, int variation = -1)
        {
            //Get current user to have correct session from that training selected
            var userId = await _userManager.GetCurrntUserId(); 
            //Get session by id
            var session = await _trainingDatabaseAccessor.GetSession(trainingId, sessionId, userId, variation);
            return await updateDownloadQueue(session);
        }

        /// <summary>
        /// Looks up the first free training and hands it to CheckAndDownloadNextSessionForTraining,
        /// which runs on without being awaited.
        /// </summary>
        public async void CheckAndDownloadFilesForNewUser()
        {
            //Get first traning which is free
            int trainingId = await _trainingDatabaseAccessor.GetFirstFreeTrainingId(); 
            //Get and download first session of given training
            CheckAndDownloadNextSessionForTraining(trainingId);
        }

        /// <summary>
        /// A null session reports Error with session ID -1. A URL already queued reports
        /// Downloading and adds no second entry. A missing file while online is inserted at the
        /// head and started. Every other case, whether the file exists or the device is offline,
        /// reports Completed.
        /// </summary>
        private async Task<SessionDownloadStatusVO> updateDownloadQueue(SessionVO session)
        {
            //Lock whole block to add file only once
            lock (_threadLock)
            {
                if (session != null)
                {
                    var isDownloadStarted = false;
                    //Combine file path and file name
                    var filePath = GetAudioFilePath(session.URL);
                    //Check if internet connection is available
                    var hasInternet = _restAPIManager.HasInternet();
                    //Set default state for file as Completed = does not matter on state. If file exists so it must be completed
                    var downloadingStatus = DownloadState.Completed;

                    //Check if required file is not in download queue
                    if (!_fileDownloadQueue.Any(x => x.URL == session.URL))
                    {
                        //Check if file exists and have internet connection
                        if (!FileExists(filePath) && hasInternet)
                        {
                            //Add session to download queue
                            _fileDownloadQueue.Insert(0, session);
                            // Insert(0, …) makes this request the head, which is the entry
                            // startDownloading sends to the client.
                            isDownloadStarted = true;
                        }
                    }
                    else
                    {
                        // Duplicate request: the caller gets Downloading with the current queue
                        // length, and the queue is left as it is.
                        return new SessionDownloadStatusVO(hasInternet, DownloadState.Downloading, session.URL, _fileDownloadQueue.Count, session.SessionId);
                    }

                    if (isDownloadStarted)
                    {
                        // Runs while this thread holds _threadLock; the lock inside
                        // startDownloading is on the same object and re-enters for this thread.
                        startDownloading(session);
                        downloadingStatus = DownloadState.Downloading;
                    }

                    return new SessionDownloadStatusVO(hasInternet, downloadingStatus, session.URL, _fileDownloadQueue.Count, session.SessionId);
                }

                // Reached only for a null session; internet availability is reported as true
                // without being checked.
                return new SessionDownloadStatusVO(true, DownloadState.Error, "", _fileDownloadQueue.Count, -1);
            }
        }

        /// <summary>
        /// Fetches signed download parameters only when a user is signed in (an ID other than -1).
        /// A failed request or an exception is logged and leaves _mediaConfig as it was, so
        /// IsMediaConfigValid decides afterwards whether downloading can go on.
        /// </summary>
        private async Task getMediaConfig()
        {
            try
            {
                int currentUserId = await _userManager.GetCurrntUserId();
                if (currentUserId != -1)
                {
                    var res = await _restAPIManager.Get(AvailableServices.FileDownloadSign, new Dictionary<string, string>());
                    string content = null;
                    if (res.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        content = await res.Content.ReadAsStringAsync();
                        _mediaConfig = JsonConvert.DeserializeObject<MediaConfigGet>(content);
                        _logger.LogMessage(LogLevel.Verbose, "GetMediaConfig OK");
                    }
                    else if (res.Content != null)
                    {
                        content = await res.Content.ReadAsStringAsync();
                        // Non-OK response with a body: the reason phrase and the body text are
                        // both logged.
                        _logger.LogMessage(LogLevel.Error, $"GetMediaConfig Failed. HttpStatusCode: {res.ReasonPhrase} ( {content} )");
                    }
                    else
                    {
                        _logger.LogMessage(LogLevel.Error, $"GetMediaConfig Failed. HttpStatusCode: {res.ReasonPhrase}");

                    }

                }
                else
                {
                    _logger.LogMessage(LogLevel.Verbose, "No user for getting Media Config");
                }
            }
            catch (Exception e)
            {
                // The inner exception is appended in full, because the outer message alone often
                // hides the network cause.
                string exMsg = $"GetMediaConfig failed: {e.Message}";
                if (e.InnerException != null)
                {
                    exMsg += $"\nInner exception: {e.InnerException?.ToString()}";
                }

                _logger.LogMessage(LogLevel.Error, exMsg);
            }
        }

        /// <summary>
        /// Valid only when Expires lies more than 300 seconds ahead; for example, with now = 1000,
        /// Expires 1301 passes and 1300 fails, so URLs are not built from parameters about to
        /// lapse.
        /// </summary>
        private bool IsMediaConfigValid()
        {
            // Margin 5 minutes
            return _mediaConfig != null && _mediaConfig.Expires > TimestampUtil.NowUnixTimestamp() + (60 * 5);
        }

        /// <summary>
        /// Drops null queue entries and returns if the queue is then empty. Otherwise it refreshes
        /// the media config if needed, then starts the client on the queue head. If the config is
        /// still not valid, it sets Error, clears the queue and notifies listeners.
        /// </summary>
        private async Task startDownloading(SessionVO session)
        {
            if (this.State != DownloadState.Downloading)
            {
                this.State = DownloadState.Downloading;

                lock (_threadLock)
                {
                    // Removing null entries means _fileDownloadQueue[0] below is a real session.
                    _fileDownloadQueue.RemoveAll(item => item == null);

                    if (_fileDownloadQueue.Count == 0)
                    {
                        return;
                    }
                }


                // At most one refresh per start; the second validity check below decides between
                // downloading and the error path.
                if (!IsMediaConfigValid())
                {
                    await getMediaConfig();
                }

                if (IsMediaConfigValid())
                {
                    //Start only if no other download is running
                    if (!_fileDownloadWebClient.IsBusy)
                    {
                        SessionVO downloadingSession = null;

                        try
                        {
                            // Always downloads the head of the queue, which may not be the session
                            // that was passed in. The head is the one handed to the client and
                            // later removed from the queue.
                            downloadingSession = _fileDownloadQueue[0];
                            // Appends the signed parameters to the file URL; for example, BaseUrl
                            // B and URL a.mp3 give B followed by
                            // a.mp3?Expires=E&Policy=P&Signature=S&Key-Pair-Id=K.
                            var url = _mediaConfig.BaseUrl + downloadingSession.URL + "?Expires=" + _mediaConfig.Expires +
                                      "&Policy=" + _mediaConfig.Policy + "&Signature=" + _mediaConfig.Signature +
                                      "&Key-Pair-Id=" + _mediaConfig.KeyPairId;
                            
                            // The relative URL is also passed as the file name, so the file is
                            // saved under the same relative path it was fetched from.
                            _fileDownloadWebClient.DownloadDataAsync(new Uri(url), downloadingSession.URL, downloadingSession);
                            _logger.LogMessage(LogLevel.Verbose, $"Starting downlading file: {downloadingSession}");

                        }
                        catch (Exception e)
                        {
                            _logger.LogMessage(LogLevel.Warn, $"Cannot start downloading {downloadingSession} because of exception: {e.Message} _fileDownloadQueue.Count: {_fileDownloadQueue.Count}");
                            // A start failure goes through the normal completion path: the session
                            // is removed, State becomes Error and listeners are notified. The
                            // passed-in session is used if the head could not be read.
                            downloadDataCompleted("", null, e, downloadingSession ?? session);

                        }
                    }
                    else
                    {
                        _logger.LogMessage(LogLevel.Verbose, "Downloading already in progress");
                    }
                }
                else
                {
                    this.State = DownloadState.Error;

                    lock (_threadLock)
                    {
                        // All pending requests are dropped; callers have to queue them again once
                        // access parameters can be fetched.
                        _fileDownloadQueue.Clear();
                    }


                    var hasInternet = _restAPIManager.HasInternet();
                    if (this._downloadSingleFileCompleted != null)
                    {
                        // The count is read after the clear, so listeners see 0 queued files.
                        this._downloadSingleFileCompleted(this, new FileDownloadedEventArgs(new SessionDownloadStatusVO(hasInternet, this.State, "", _fileDownloadQueue.Count, session.SessionId)));
                    }

                    _logger.LogMessage(LogLevel.Info, "Cannot start downloading because getting file access is missing");

                }
            }
        }

        /// <summary>
        /// Handles every finished download and every start failure. On error it deletes any file at
        /// the target path; otherwise it creates the folder and saves the bytes. It then removes
        /// the session under the lock, sets State, notifies listeners and, if online, starts the
        /// next queued session.
        /// </summary>
        private void downloadDataCompleted(string downloadingFileName, byte[] bytes, Exception error, SessionVO session)
        {
            try
            {
                if (error != null)
                {
                    _logger.LogMessage(LogLevel.Error, "File couldnt be downloaded: " + downloadingFileName + ". Error: " + error.Message
											+ " mediaConfig.KeyPairId: " + _mediaConfig?.KeyPairId
											+ " mediaConfig.Expires: " + _mediaConfig?.Expires
											+ " mediaConfig.Policy: " + _mediaConfig?.Policy
											+ " mediaConfig.Signature: " + (_mediaConfig?.Signature != null ? "<hidden>" : null));

	                // Deleting a partial file matters because updateDownloadQueue treats any
	                // existing file as Completed and would never queue it again.
	                if (FileExists(GetAudioFilePath(downloadingFileName)))
	                {
		                DeleteFile(GetAudioFilePath(downloadingFileName));
	                }
                }
                else
                {
                    if (!String.IsNullOrEmpty(downloadingFileName))
                    {
                        string filePath = GetAudioFilePath(downloadingFileName);
                        // Session URLs can contain subfolders, so the parent directory must exist
                        // before SaveFile writes.
                        CreateFolderIfNeeded(filePath);     
                        SaveFile(filePath,bytes);

                        _logger.LogMessage(LogLevel.Verbose, "File download completed: " + downloadingFileName);

                    }
                    else
                    {
                        _logger.LogMessage(LogLevel.Warn, "Missing file name to save the file.");
                    }
                }
            }
            catch (Exception e)
            {
                _logger.LogMessage(LogLevel.Warn, "downloadDataCompleted FAILED " + e.Message);
                error = e;
            }

            lock (_threadLock)
            {
                //Remove file from list to reload list for checking it exist
                
                _fileDownloadQueue.Remove(session);
                // Checked once here; both the reported status and the decision to continue use
                // this value.
                var hasInternet = _restAPIManager.HasInternet();
                // A save failure caught above reports Error too.
                this.State = error == null ? DownloadState.Completed : DownloadState.Error;
                if (this._downloadSingleFileCompleted != null)
                {
                    this._downloadSingleFileCompleted(this, new FileDownloadedEventArgs(new SessionDownloadStatusVO(hasInternet, this.State, downloadingFileName, _fileDownloadQueue.Count, session.SessionId)));
                }



                //Continue downloading only if queue has files left and we have internet connection
                if (_fileDownloadQueue.Count != 0)
                {
                    // Offline: the remaining entries stay queued, and nothing more is started from
                    // here.
                    if (!hasInternet)
                    {
                        return;
                    }
                    // State has just been set to Completed or Error, so the Downloading guard in
                    // startDownloading lets it run; it downloads the queue head, which is the
                    // entry passed here.
                    startDownloading(_fileDownloadQueue.First());
                }
            }
        }

        /// <summary>
        /// Replaces the queue and drops the cached access parameters, so the next download fetches
        /// fresh ones. State and the web client are left as they are.
        /// </summary>
        public void Reset() {
            lock(_threadLock) {
                _fileDownloadQueue = new List<SessionVO>();
            }
            _mediaConfig = null;
        }


        /// <summary>
        /// Body of the signed-access response. Expires is compared with
        /// TimestampUtil.NowUnixTimestamp plus a 300-second margin, and all five fields are copied
        /// into each download URL.
        /// </summary>
        class MediaConfigGet
        {
            [JsonProperty(PropertyName = JSON_PROPERTY_BASE_URL)]
            public string BaseUrl { get; set; }

            [JsonProperty(PropertyName = JSON_PROPERTY_EXPIRES)]
            public long Expires { get; set; }

            [JsonProperty(PropertyName = JSON_PROPERTY_POLICY)]
            public string Policy { get; set; }

            [JsonProperty(PropertyName = JSON_PROPERTY_SIGNATURE)]
            public string Signature { get; set; }

            [JsonProperty(PropertyName = JSON_PROPERTY_KEY_PAIR_ID)]
            public string KeyPairId { get; set; }
        }

        /// <summary>
        /// Forwards the client's progress to DownloadProgressEvent, always reporting the state as
        /// Downloading and internet as available, together with the current queue length.
        /// </summary>
        private void downloadProgressedHandler(string fileName, int progress, SessionVO session)
        {
            if (this._downloadProgressEvent != null) {
                this._downloadProgressEvent(this, new FileDownloadingEventArgs(new SessionDownloadStatusVO(true, DownloadState.Downloading, progress, _fileDownloadQueue.Count, fileName, session.SessionId)));
            }
        }

        /// <summary>
        /// Platform hooks: subclasses supply file-system access rooted at GetBasePath, and the
        /// download client.
        /// </summary>
        protected abstract void CreateDirectory(string path);

        protected abstract bool DirectoryExists(string path);

        protected abstract bool FileExists(string path);

        protected abstract void DeleteFile(string path);

        public abstract void SaveFile(string path, byte[] bytes);

        public abstract string GetBasePath();

        protected abstract IWebClient CreateWebClient();

        /// <summary>
        /// Creates the parent directory of filePath when it is missing; for example,
        /// media/audio/a/b.mp3 needs media/audio/a to exist before saving.
        /// </summary>
        private void CreateFolderIfNeeded(string filePath)
        {
            var directoryPath = System.IO.Path.GetDirectoryName(filePath);

            if (!DirectoryExists(directoryPath))
            {
                CreateDirectory(directoryPath);
            }
        }
    }
}
