using SynaptikonFramework.Interfaces.Language;

namespace Ease.Mediator.TrainingSelection.ValueObjects
{
    /// <summary>
    /// A list entry for a training or a video; name and description arrive as language keys and are kept
    /// localised.
    /// </summary>
    public class BaseTrainingVideoVO
    {
        public string Name { get; }

        public string Description { get; }

        /// <summary>
        /// Image resource name.
        /// </summary>
        public string Picture { get; }

        public bool Unlocked { get; }

        public BaseTrainingVideoVO(string name, string description, string picture, bool unlocked, ILanguage language)
        {
            Name = language.GetString(name);
            Description = language.GetString(description);
            Picture = picture;
            Unlocked = unlocked;
        }
    }
}
