using System;
using Ease.Progress.Model;
using SynaptikonFramework.Interfaces.Language;

namespace Ease.Mediator.TrainingSelection.ValueObjects
{
    public class TrainingSelectionItemVO : BaseTrainingVideoVO
    {
        public int Id { get; }

        public int Type { get; }

        /// <summary>
        /// Contains all progress info about a training like the training time, number of complete sessions ...
        /// This is a nullable object, in that case load progress asynchrnusously in view.
        /// </summary>
        public TrainingDetailedProgressVO Progress { get; set; }
        
        public int Color { get; }

        /// <summary>
        /// Never returns null: an empty array stands in while Progress is not loaded yet.
        /// </summary>
        public string[] Tags
        {
            get
            {
                if (Progress == null)
                    return new string[]{};

                return Progress.Tags;
            }
        }

        /// <summary>
        /// Progress may be passed as null, and because it has a public setter it can be filled in
        /// later; Tags follows whatever value it holds at the time.
        /// </summary>
        public TrainingSelectionItemVO(int id, int type, string name, string description, string picture, bool unlocked, ILanguage language, TrainingDetailedProgressVO progress, int color) : base(name, description, picture, unlocked, language)
        {
            Type = type;
            Id = id;
            Progress = progress;
            Color = color;
        }
    }
}
