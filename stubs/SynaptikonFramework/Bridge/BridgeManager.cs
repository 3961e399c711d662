// Stands in for the bridge library's campaign manager (NNBridge): server campaigns become scheduled tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NNBridge.Database;
using NNBridge.Tasks;
using Newtonsoft.Json.Linq;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace NNBridge
{
    /// <summary>
    /// Fetches the current user's campaigns (kept for offline starts), turns each into a task of
    /// the scheduled-task manager, and posts survey answers.
    /// </summary>
    public class BridgeManager<TView>
    {
        private readonly ILogger _logger;
        private readonly IRestAPIManager _restAPIManager;
        private readonly IUserManager _userManager;
        private readonly BridgeDatabaseAccessor _bridgeDatabase;
        private readonly BridgeTaskFactory<TView> _taskFactory;
        private readonly IScheduledTasksManager _scheduledTasksManager;
        private readonly List<GenericScheduledTask> _tasks = new List<GenericScheduledTask>();

        public BridgeManager(ILogger logger, IRestAPIManager restAPIManager, IUserManager userManager,
            BridgeDatabaseAccessor bridgeDatabase, BridgeTaskFactory<TView> taskFactory, IScheduledTasksManager scheduledTasksManager)
        {
            _logger = logger;
            _restAPIManager = restAPIManager;
            _userManager = userManager;
            _bridgeDatabase = bridgeDatabase;
            _taskFactory = taskFactory;
            _scheduledTasksManager = scheduledTasksManager;
        }

        public async Task UpdateCampaigns()
        {
            var userId = await _userManager.GetCurrntUserId();
            if (userId == -1)
            {
                return;
            }
            var parameters = new Dictionary<string, string> { { "userId", userId.ToString() } };
            var response = await _restAPIManager.Get(AvailableServices.BridgeCampaigns, parameters);
            if (response.IsSuccessStatusCode)
            {
                var campaigns = JObject.Parse(await response.Content.ReadAsStringAsync())["campaigns"] ?? new JArray();
                await _bridgeDatabase.ReplaceCampaigns(userId, campaigns.Select(c => new BridgeCampaignTable
                {
                    UserId = userId,
                    CampaignId = (int)c["campaignId"],
                    Type = (string)c["type"],
                    Json = c.ToString()
                }).ToList());
            }
            else
            {
                _logger.LogMessage(LogLevel.Warning, "Bridge campaigns not fetched: " + response.StatusCode + " " + response.ReasonPhrase);
            }

            var tasks = new List<GenericScheduledTask>();
            foreach (var campaign in await _bridgeDatabase.GetCampaigns(userId))
            {
                try
                {
                    var task = _taskFactory.CreateTask(campaign);
                    await task.RecoverState();
                    tasks.Add(task);
                }
                catch (Exception e)
                {
                    _logger.LogMessage(LogLevel.Error, "Bridge campaign " + campaign.CampaignId + " skipped: " + e.Message);
                }
            }
            lock (_tasks)
            {
                foreach (var old in _tasks)
                {
                    _scheduledTasksManager.RemoveTask(old);
                    old.Dispose();
                }
                _tasks.Clear();
                _tasks.AddRange(tasks);
                foreach (var task in tasks)
                {
                    _scheduledTasksManager.AddTask(task);
                }
            }
        }

        /// <summary>
        /// Posts the answer (e.g. "answer_2") and the follow-up answer, if any, of a survey.
        /// </summary>
        public async Task<bool> SendSurveyAnswer(string campaignId, string answer, string secondary = null)
        {
            var userId = await _userManager.GetCurrntUserId();
            var response = await _restAPIManager.Post(AvailableServices.BridgeAnswer,
                new Dictionary<string, string> { { "userId", userId.ToString() } },
                new { campaignId, answer, secondary });
            if (response.StatusCode != HttpStatusCode.Created)
            {
                _logger.LogMessage(LogLevel.Warning, "Survey answer not sent: " + response.StatusCode);
            }
            return response.StatusCode == HttpStatusCode.Created;
        }
    }
}
