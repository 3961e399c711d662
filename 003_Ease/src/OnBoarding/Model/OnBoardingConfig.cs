/*
 * Holds a whole onboarding setup deserialized from JSON: a version, a variant, the task list, and
 * arrays of bot talk, keyboard input, choice input, video and register configs. The lookup methods
 * scan their array linearly by Id and treat a null array as having no entries. Four of them return
 * the first match or null. The choice-input lookup returns every match as an array, empty when
 * none are found, so several choice entries can share one id.
 */
using System;
using SynaptikonFramework.Interfaces.Database;
using Newtonsoft.Json;
using Ease.Bot.Model.Configs;
using System.Collections.Generic;
using Ease.OnBoarding.Model.Configs;

namespace Ease.OnBoarding.Model
{
    public class OnBoardingConfig : IVersioned
    {
        public OnBoardingConfig() {}

        /// <summary>
        /// Version and Variant are not set here, so both stay 0; Variant does not take its -1
        /// default on this path.
        /// </summary>
        public OnBoardingConfig(OnBoardingTaskTable[] tasks, BotTalkConfig[] botTalks, KeyboardInputConfig[] keyboardInputs,
            ChoiseInputConfig[] choiseInputs, VideoConfig[] videos, RegisterConfig[] registers)
        {
            Tasks = tasks;
            BotTalks = botTalks;
            KeyboardInputs = keyboardInputs;
            ChoiseInputs = choiseInputs;
            Videos = videos;
            Registers = registers;
        }

        [JsonProperty(PropertyName = "version")]
        public int Version { get; set; }

        /// <summary>
        /// With Populate, Json.NET sets Variant to -1 when "variant" is missing from the JSON; the
        /// attribute does not change the value of an object created with new, which stays 0.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)] 
        [JsonProperty(PropertyName = "variant", DefaultValueHandling = DefaultValueHandling.Populate)]
        public int Variant { get; set; }

        [JsonProperty(PropertyName = "tasks")]
        public OnBoardingTaskTable[] Tasks { get; set; }

        [JsonProperty(PropertyName = "bot_talks")]
        public BotTalkConfig[] BotTalks { get; set; }

        [JsonProperty(PropertyName = "keyboard_inputs")]
        public KeyboardInputConfig[] KeyboardInputs { get; set; }

        /// <summary>
        /// The key must be spelled exactly as written; JSON that uses a different spelling leaves
        /// ChoiseInputs null.
        /// </summary>
        [JsonProperty(PropertyName = "chois_inputs")]
        public ChoiseInputConfig[] ChoiseInputs { get; set; }

        [JsonProperty(PropertyName = "videos")]
        public VideoConfig[] Videos { get; set; }

        [JsonProperty(PropertyName = "registers")]
        public RegisterConfig[] Registers { get; set; }

        /// <summary>
        /// A null BotTalks array returns null, and when ids repeat, the earliest entry wins.
        /// </summary>
        public BotTalkConfig getBotTalkById(int id)
        {
            if (BotTalks != null)
            {
                foreach (BotTalkConfig btConfig in BotTalks) {
                    if (btConfig.Id == id) {
                        return btConfig;
                    }
                }
            }
            return null;
        }

        public KeyboardInputConfig getKeyboardInputById(int id)
        {
            if (KeyboardInputs != null)
            {
                foreach (KeyboardInputConfig kiConfig in KeyboardInputs)
                {
                    if (kiConfig.Id == id)
                    {
                        return kiConfig;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This never returns null: for ids [3, 5, 3] and id 3 it returns both id-3 entries in
        /// array order, and for a null array it returns an empty array.
        /// </summary>
        public ChoiseInputConfig[] getChoiseInputsById(int id)
        {
            List<ChoiseInputConfig> choiseInputs = new List<ChoiseInputConfig>();
            if (ChoiseInputs != null)
            {
                foreach (ChoiseInputConfig c in ChoiseInputs)
                {
                    if (c.Id == id)
                    {
                        choiseInputs.Add(c);
                    }
                }
            }
            return choiseInputs.ToArray();
        }

        /// <summary>
        /// This returns a single VideoConfig, the first one whose Id matches, or null.
        /// </summary>
        public VideoConfig getVideosById(int id)
        {
            if (Videos != null)
            {
                foreach (VideoConfig videoConfig in Videos)
                {
                    if (videoConfig.Id == id)
                    {
                        return videoConfig;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This follows the same first-match-or-null scan as the other single-item lookups.
        /// </summary>
        public RegisterConfig getRegisterById(int id)
        {
            if (Registers != null)
            {
                foreach (RegisterConfig r in Registers)
                {
                    if (r.Id == id)
                    {
                        return r;
                    }
                }
            }
            return null;
        }
    }
}
