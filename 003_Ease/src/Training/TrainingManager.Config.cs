/*
 * Refreshes the stored training configuration. UpdateConfig asks the server for the config of the
 * user's A/B-test variant and language, and when the request does not return OK it may fall back
 * to a JSON file embedded in the assembly. processConfig rejects configs without any regular
 * training, writes to the database only when a change is due, and records the new variant, version
 * and language-switch flag. Errors are logged, not thrown.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using SynaptikonFramework.Configuration.Api;
using Ease.Training.Model.Configuration;
using Newtonsoft.Json;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Configuration;
using SynaptikonFramework.Xamarin.MVC.Model;

namespace Ease.Training
{
    public partial class TrainingManager
    {
        public async Task UpdateConfig()
        {
            try
            {
                var userId = await _userManager.GetCurrntUserId(false);
                var remoteConfigurationVariant = await getRemoteConfigVariant(false);
                // A stored value other than 'done' means the trainings have not yet been rewritten
                // for the current language, which forces the update even when variant and version
                // are unchanged.
                var needLanguageSwitchDb = await _genericDataAccessor.GetValueForKey("keyLanguageSwitched", userId);
                var needLanguageSwitch = needLanguageSwitchDb.Value != "done";

                var response = await _restAPIManager.Get(AvailableServices.GetTrainingConfig, new System.Collections.Generic.Dictionary<string, string>()
                {
                    {"userId",  userId.ToString()},
                    {"variant", remoteConfigurationVariant}
                });
                string responseString = null;

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    responseString = await response.Content.ReadAsStringAsync();
                    var trainingJson = JsonConvert.DeserializeObject<TrainingJson>(responseString);
                    await processConfig(trainingJson.TrainingConfig, needLanguageSwitch, userId, needLanguageSwitchDb);
                    return;
                }
                if (response.Content != null) responseString = await response.Content.ReadAsStringAsync();


                // The embedded fallback is used only while a language switch is pending; otherwise
                // a failed request leaves the database as it is.
                if (needLanguageSwitch)
                {
                    var resourcesVariant = await getRemoteConfigVariant(true);
                    // The resource name is the fallback variant plus '.json': for German it is
                    // 'Ease.Resources.TrainingConfigurationFallback.json', and for another
                    // language such as 'en' the name gets '_en' before the extension.
                    using (Stream stream = typeof(TrainingManager).GetTypeInfo().Assembly.GetManifestResourceStream(resourcesVariant + ".json"))
                    {
                        char[] buffer;
                        using (var reader = new StreamReader(stream))
                        {
                            buffer = new char[reader.BaseStream.Length];
                            await reader.ReadAsync(buffer, 0, (int) reader.BaseStream.Length);
                        }

                        var trainingJson = JsonConvert.DeserializeObject<TrainingJson>(new string(buffer));
                        // Passes true as the switch flag, so the embedded config is written even
                        // if its variant and version are already stored.
                        await processConfig(trainingJson.TrainingConfig, true, userId, needLanguageSwitchDb);
                        return;
                    }

                }
            }
            catch (System.Exception e)
            {
                _logger.LogMessage(SynaptikonFramework.Interfaces.DebugLog.LogLevel.Error,
                    "UpdateConfig failed with exception " + e.Message);
            }
        }


        private async Task<string> getRemoteConfigVariant(bool isFallback = false)
        {
            // German is the base language and keeps the bare variant name; any other language code
            // is appended, so variant 'A' with 'fr' becomes 'A_fr'.
            var remoteConfigurationVariant = isFallback
                ? "Ease.Resources.TrainingConfigurationFallback"
                : await _ABTestManager.GetVariant(ABTestManager.ABTest.JsonLayout);
            var localLanguage = _localeManager.GetLanguage();
		
            if (localLanguage != "de")
            {
                remoteConfigurationVariant = remoteConfigurationVariant + "_" + localLanguage;
            }

			return remoteConfigurationVariant;
        }

        private async Task processConfig(TrainingConfig trainingConfig, bool needLanguageSwitch, int userId, GenericDataTable needLanguageSwitchDb)
        {
            // A config is rejected when it is empty or when every training is a mini session; one
            // regular training is enough to pass.
            if (trainingConfig.Trainings.Count == 0 ||
                !trainingConfig.Trainings.Any(x => x.Type != TrainingConstants.TRAINING_TYPE_MINI_SESSION) ||
                trainingConfig.Trainings.All(x => x.Type == TrainingConstants.TRAINING_TYPE_MINI_SESSION))
            {
                _logger.LogMessage(SynaptikonFramework.Interfaces.DebugLog.LogLevel.Error, "UpdateConfig Failed. No Trainings / empty JSON");
                return;
            }

            var oldVersion = await _databaseVersionManager.GetCurrentConfigVersion("TrainingConfigurationJSON");
            var oldVariantDb = await _genericDataAccessor.GetValueForKey("trainingConfingVarinat", userId);
            // Writing needs any one of these: a pending language switch, no stored variant, a
            // different variant or a higher version; stored version 5 with incoming 5 and the same
            // variant skips the write.
            if (needLanguageSwitch || oldVariantDb == null || oldVariantDb.Value != trainingConfig.Variant || oldVersion < trainingConfig.Version)
            {
                // The switch flag is set to 'done' only after the database update has succeeded,
                // so a failed update is tried again on the next run.
                await _databaseAccessor.UpdateConfig(trainingConfig, oldVersion);
                await _genericDataAccessor.SetValue(new GenericDataTable(userId, "trainingConfingVarinat", trainingConfig.Variant));
                await _databaseVersionManager.SetCurrentConfigVersion("TrainingConfigurationJSON", trainingConfig.Version);
                if (needLanguageSwitch)
                {
                    needLanguageSwitchDb.Value = "done";
                    await _genericDataAccessor.SetValue(needLanguageSwitchDb);
                }
            }
            _logger.LogMessage(SynaptikonFramework.Interfaces.DebugLog.LogLevel.Debug,
                "UpdateConfig OK (variant: \"" + trainingConfig.Variant + "\" version: \"" + trainingConfig.Version + "\")");
        }
    }
}
