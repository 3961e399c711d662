/*
 * Navigation for the app. JumpToView forwards to the platform view manager and then sets a
 * ViewChangedTrigger. PerformAction waits for the remote config, reads the mapping JSON, and takes
 * the first entry for the source view and then the first entry for the action. It parses the
 * target and transition, builds the extras and calls JumpToView. An unreadable config, an
 * unmatched pair or an unknown target view is logged and nothing happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ease.Interface;
using Ease.Model;
using Newtonsoft.Json;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Schedulemanager.Triggers;

namespace Ease.Mediator.View
{
    /// <summary>
    /// JumpToView hands over to the platform view manager; PerformAction looks the (source view, action)
    /// pair up in the remote-config view mapping ("view_mapping_config") and jumps to its target. Each jump
    /// sets the view-change trigger of the scheduled tasks.
    /// </summary>
    public class EaseViewManager : IEaseViewManager
    {
        /// <summary>
        /// Extra key that asks for the navigation history to be cleared. It is added with an empty
        /// string value.
        /// </summary>
        private const string ClearNavigationHistory = "clearNavigationHistory";

        private readonly IViewManager<ViewEnumeration> _platformViewManager;
        private readonly IRemoteConfiguration _remoteConfiguration;
        private readonly ILogger _logger;
        private readonly IScheduledTasksManager _scheduledTasksManager;

        public EaseViewManager(IViewManager<ViewEnumeration> platformViewManager, IRemoteConfiguration remoteConfiguration, ILogger logger, IScheduledTasksManager scheduledTasksManager)
        {
            _platformViewManager = platformViewManager;
            _remoteConfiguration = remoteConfiguration;
            _logger = logger;
            _scheduledTasksManager = scheduledTasksManager;
        }

        public void JumpToView(ViewEnumeration view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null)
        {
            if (transition == ViewMangerTansition.Clear)
            {
                // Builds a new dictionary, so the caller's dictionary is left unchanged. Null
                // extras become an empty dictionary plus the key.
                extraData = new Dictionary<string, string>(extraData ?? new Dictionary<string, string>()) { [ClearNavigationHistory] = "" };
            }
            _platformViewManager.JumpToView(view, transition, extraData);
            // Set after every jump, including those made by PerformAction.
            _scheduledTasksManager.SetTrigger(new ViewChangedTrigger<ViewEnumeration>(view));
        }

        public void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
        {
            _platformViewManager.ShowBridgeSurvey(campaignId, primary, secondaries, randomPrimary, randomSecondary, thankYouCard);
        }

        public async Task PerformAction(ViewEnumeration sourceView, EaseViewActions action)
        {
            // The remote value falls back to its default (EaseRemotConfigurationDefaults) when no fetch succeeds.
            await _remoteConfiguration.PrepareGetValue();
            var json = _remoteConfiguration.GetString(RemoteConfigurationKeys.KEY_VIEW_MAPPING_CONFIG);

            ViewActionMapping mapping = null;
            try
            {
                // Names are compared with the enum's ToString, so the config must spell members
                // exactly, with case. When entries repeat, the first one wins. A missing section
                // gives null rather than throwing.
                mapping = JsonConvert.DeserializeObject<ViewMappingConfig>(json)?.ViewMapping?
                    .FirstOrDefault(m => m.SourceView == sourceView.ToString())?.Actions?
                    .FirstOrDefault(a => a.Action == action.ToString());
            }
            catch (Exception e)
            {
                // Bad JSON leaves mapping null, which the next check turns into a warning.
                _logger.LogMessage(LogLevel.Error, "view_mapping_config unreadable: " + e.Message);
            }

            ViewEnumeration target;
            // TargetView is parsed case-sensitively here, unlike Transition.
            if (mapping == null || !Enum.TryParse(mapping.TargetView, out target))
            {
                _logger.LogMessage(LogLevel.Warning, $"No view mapping for {sourceView}/{action}");
                return;
            }

            ViewMangerTansition transition;
            // Matched ignoring case. A missing or unknown value falls back to NoTransition.
            if (!Enum.TryParse(mapping.Transition, true, out transition))
            {
                transition = ViewMangerTansition.NoTransition;
            }

            // The extras are copied, so the key added below does not change the mapping object.
            var extras = mapping.ExtraData != null ? new Dictionary<string, string>(mapping.ExtraData) : new Dictionary<string, string>();
            // This flag is independent of the transition. A Clear transition makes JumpToView add
            // the same key anyway.
            if (mapping.ClearNavigationHistory)
            {
                extras[ClearNavigationHistory] = "";
            }
            JumpToView(target, transition, extras);
        }

        /// <summary>
        /// Expected shape: {"viewMapping":[{"sourceView":..., "actions":[{"action":...,
        /// "targetView":..., "transition":..., "clearNavigationHistory":...,
        /// "extraData":{...}}]}]}.
        /// </summary>
        private class ViewMappingConfig
        {
            [JsonProperty("viewMapping")]
            public List<ViewMapping> ViewMapping { get; set; }
        }

        private class ViewMapping
        {
            [JsonProperty("sourceView")]
            public string SourceView { get; set; }

            [JsonProperty("actions")]
            public List<ViewActionMapping> Actions { get; set; }
        }

        /// <summary>
        /// Newtonsoft matches "transition" and "Transition" alike.
        /// </summary>
        private class ViewActionMapping
        {
            [JsonProperty("action")]
            public string Action { get; set; }

            [JsonProperty("targetView")]
            public string TargetView { get; set; }

            [JsonProperty("transition")]
            public string Transition { get; set; }

            /// <summary>
            /// Defaults to false when absent.
            /// </summary>
            [JsonProperty("clearNavigationHistory")]
            public bool ClearNavigationHistory { get; set; }

            /// <summary>
            /// Null when absent; PerformAction then uses an empty dictionary.
            /// </summary>
            [JsonProperty("extraData")]
            public Dictionary<string, string> ExtraData { get; set; }
        }
    }
}
