/*
 * Extends the shared training video item with the file name the player needs, passing the display
 * fields and language unchanged to the base constructor.
 */
using Ease.Mediator.TrainingSelection.ValueObjects;
using SynaptikonFramework.Interfaces.Language;


namespace Ease.Mediator.Videos.ValueObjects
{
	public class VideoSelectionItemVO : BaseTrainingVideoVO
	{
		public string FileName { get; private set; }

		public VideoSelectionItemVO(string fileName, string name, string description, string picture, bool unlocked, ILanguage language) : base(name, description, picture, unlocked, language)
		{
			FileName = fileName;
		}
	}
}
