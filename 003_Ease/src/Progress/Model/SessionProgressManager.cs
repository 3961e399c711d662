/*
 * Keeps the current user's session progress records in the local database and moves them to and
 * from a remote progress service. Saving stamps each record with the user id, the current
 * TrainingConfigurationJSON config version and the stored split variant before writing it. The
 * current training id is read from per-user generic data; when it is absent or NO_VALUE, it is
 * computed from the training and progress tables and written back. Posting and fetching both stamp
 * the synced records with the local time before handing them to SaveServerProgress. Both sync
 * methods log their failures and exceptions instead of throwing them.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ease.Training;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Util;
namespace Ease.Progress.Model
{
    /// <summary>
    /// Implements methods suitable for saving, retrieving and syncing user session progress
    /// and state
    /// </summary>
    public class SessionProgressManager : ISessionProgressManager
	{
		/// <summary>
		/// Collaborators are set only in the constructor, so every method works against the same
		/// database and service instances.
		/// </summary>
		private SessionProgressDatabaseAccessor _databaseAccessor;
        private TrainingDatabaseAccessor _trainingDatabaseAccessor;
		private ILogger _logger;
		private IUserManager _userManager;
		private IRestAPIManager _restAPIManager;
		private IDatabaseVersionManager _databaseVersionManager;
		private IGenericDataAccessor _genericDataAccessor;

        #region Constructor

        public SessionProgressManager(SessionProgressDatabaseAccessor databaseAccessor, ILogger logger, IUserManager userManager, IRestAPIManager restAPIManager, TrainingDatabaseAccessor trainingDatabaseAccessor, IDatabaseVersionManager databaseVersionManager, IGenericDataAccessor genericDataAccessor)
		{
            _logger = logger;
			_databaseAccessor = databaseAccessor;
			_userManager = userManager;
			_restAPIManager = restAPIManager;
            _trainingDatabaseAccessor = trainingDatabaseAccessor;
			_databaseVersionManager = databaseVersionManager;
			_genericDataAccessor = genericDataAccessor;
		}
        #endregion


        #region Public methods

        /// <summary>
        /// Save or update the session progress in the database
        /// </summary>
        /// <param name="sessionProgress">Session progress.</param>
        public async Task SaveOrUpdateSessionProgress(SessionProgressTable sessionProgress){
			// The version is looked up at save time, so each record carries the config version
			// that was in effect when it was written.
			int configVersion = await _databaseVersionManager.GetCurrentConfigVersion("TrainingConfigurationJSON");
			//query training configuration variant from generic data table
			int userId = await _userManager.GetCurrntUserId(false);
			
            // When no variant row exists the result is null, and the record gets an empty string
            // rather than the NO_VARIANT default set by its constructor.
            GenericDataTable configSplitVariant = await _genericDataAccessor.GetValueForKey("trainingConfingVarinat", userId);

			sessionProgress.UserId = await _userManager.GetCurrntUserId (false);
			sessionProgress.Version = configVersion;
			sessionProgress.Variant = (configSplitVariant != null ? configSplitVariant.Value : "");

			// The caller's object is changed in place before this write, so after the call it
			// holds the user id, version and variant that were stored.
			await _databaseAccessor.InsertOrReplaceProgress (sessionProgress);
		}

        /// <summary>
        /// Determines on which training Id user is at the current moment, based on finished training sessions information
        /// </summary>
        /// <returns>Current training Id.</returns>
        public async Task<int>GetCurrentTrainingId(){
			// check if we have the last selected training id in the database
			int userId = await _userManager.GetCurrntUserId (false);
			GenericDataTable lastTrainingId = await _genericDataAccessor.GetValueForKey ("lastSelectedTrainingId", userId);
			// A stored NO_VALUE is treated like a missing row and forces a fresh computation.
			if (lastTrainingId == null || lastTrainingId.Value == "NO_VALUE")
			{
				int firstFreeTrainingId = await _trainingDatabaseAccessor.GetFirstFreeTrainingId();
				// The first free training id is passed, together with the user id, to the progress
				// accessor, which returns the final id.
				int finalTrainingId = await _databaseAccessor.GetLastTrainingId (userId, firstFreeTrainingId);
				// Storing the result means the next call takes the parse branch below instead of
				// querying the tables again.
				await _genericDataAccessor.SetValue (new GenericDataTable (userId, "lastSelectedTrainingId", finalTrainingId.ToString ()));
				return finalTrainingId;
			}
			// Int32.Parse throws FormatException if the stored value is not an integer, and this
			// method does not catch it.
			return Int32.Parse (lastTrainingId.Value);
		}

        /// <summary>
        /// Posts the user's progress to the server. Only progress for the current user
        /// will be posted.
        /// </summary>
        public async Task PostUserProgressToTheServer(){
			try
			{
				int userId = await _userManager.GetCurrntUserId(false);
				PostSessionProgressVO progressToPost = await _databaseAccessor.GetSyncProgress(userId);

				// An empty array skips the request; a null array would throw here and end up in
				// the catch block below.
				if (progressToPost.Progresses.Length > 0)
				{
					var res = await _restAPIManager.Post(AvailableServices.SessionProgressV1Service, new System.Collections.Generic.Dictionary<string, string>() {
						{"userId", userId.ToString()}
					}, progressToPost);

					string responseContentString = null;

					// Only 201 Created counts as success; any other status, including 200 OK, goes
					// to the logging branches, and the records are not passed to
					// SaveServerProgress.
					if (res.StatusCode == System.Net.HttpStatusCode.Created){
						SessionProgressTable[] posted = progressToPost.Progresses;
						// One device-clock timestamp is shared by the whole batch, so every posted
						// record gets the same ServerTimestamp.
						long tNow = TimestampUtil.NowUnixTimestamp();
						foreach (var progress in posted){
							progress.ServerTimestamp = tNow;
						}
						await _databaseAccessor.SaveServerProgress(posted);
                        
                        _logger.LogMessage(LogLevel.VERBOSE, "PostUserProgressToTheServer OK");
					} else if (res.Content != null){
						responseContentString = await res.Content.ReadAsStringAsync();
						_logger.LogMessage(LogLevel.WARNING, "PostUserProgressToTheServer Failed. HttpStatusCode: " + res.ReasonPhrase + " ( " + responseContentString + " )");
					} else {

						_logger.LogMessage(LogLevel.WARNING, "PostUserProgressToTheServer Failed. HttpStatusCode: " + res.ReasonPhrase);	
					}

				}
				else
				{
					_logger.LogMessage(LogLevel.VERBOSE, "No progress to post to the server");	
				}
			}
			catch (Exception ex)
			{
				// Exceptions from any step, including the database calls, are logged here and not
				// rethrown, so the returned task completes normally either way.
				string errMsg = "PostUserProgressToTheServer failed: " + ex.Message;
				if (ex.InnerException != null)
				{
					// Concatenating the exception calls its ToString, which adds the inner
					// exception's type, message and stack trace.
					errMsg += "\nInner exception: " + ex.InnerException;
				}
				_logger.LogMessage(LogLevel.ERROR, errMsg);	
			}

		}

        /// <summary>
        /// Gets the user's progress from the server. Only progress for the current user
        /// will be retrieved from the server.
        /// </summary>
        public async Task GetUserProgressFromTheServer(){
			try
			{
				int userId = await _userManager.GetCurrntUserId(false);

				var res = await _restAPIManager.Get(AvailableServices.SessionProgressV1Service, new System.Collections.Generic.Dictionary<string, string>() {
					{"userId", userId.ToString()}
				});

				string responseContentString = null;

				// Success here is 200 OK, unlike the 201 Created that the post method expects.
				if (res.StatusCode == System.Net.HttpStatusCode.OK){
					responseContentString = await res.Content.ReadAsStringAsync();

					// A body without a "progress" property leaves Progress null, and the loop
					// below then throws; the catch logs that error.
					GetProgressResponse progressResponse = JsonConvert.DeserializeObject<GetProgressResponse>(responseContentString);
					SessionProgressTable[] serverProgress = progressResponse.Progress;

					long tNow = TimestampUtil.NowUnixTimestamp();
					foreach (var progress in serverProgress)
					{
						// UserId and ServerTimestamp are JsonIgnore'd on SessionProgressTable, so
						// the server data carries neither, and both are set here before saving.
						progress.ServerTimestamp = tNow;
						progress.UserId = userId;
					}

					await _databaseAccessor.SaveServerProgress(serverProgress);
                    _logger.LogMessage(LogLevel.VERBOSE, "GetUserProgressFromTheServer OK");
				}
				else if (res.Content != null){
					responseContentString = await res.Content.ReadAsStringAsync();
					_logger.LogMessage(LogLevel.ERROR, "GetUserProgressFromTheServer Failed. HttpStatusCode: " + res.ReasonPhrase + " ( " + responseContentString + " )");
				}
				else {
					_logger.LogMessage(LogLevel.ERROR, "GetUserProgressFromTheServer Failed. HttpStatusCode: " + res.ReasonPhrase);
				}
			}
			catch (Exception ex)
			{
				string errMsg = "GetUserProgressFromTheServer failed: " + ex.Message;
				if (ex.InnerException != null)
				{
					errMsg += "\nInner exception: " + ex.InnerException;
				}
				_logger.LogMessage(LogLevel.ERROR, errMsg);
			}
        }


        #endregion


        #region Util methods

        /// <summary>
        /// Inner class describing response of GET /progress call
        /// </summary>
		private class GetProgressResponse {
			/// <summary>
			/// This reuses the post body's property name, so the GET response is read under the
			/// same "progress" key.
			/// </summary>
			[JsonProperty(PropertyName = PostSessionProgressVO.JSON_PROPERTY_PROGRESSES)]
			public SessionProgressTable[] Progress { get; set; }
		}

        #endregion
    }
}
