using SynaptikonFramework.MVC;

namespace Ease.Mediator.TrainingSelection.ValueObjects
{
    /// <summary>
    /// The user picked a training, or a session of it (SelectedSessionId -1 = none).
    /// </summary>
    public class TrainingSelectedVO : IViewValueObject
    {
        public TrainingSelectionItemVO Training { get; }

        public int SelectedSessionId { get; }

        public bool ShouldNavigate { get; }

        public TrainingSelectedVO(TrainingSelectionItemVO training, int selectedSessionId = -1, bool shouldNavigate = true)
        {
            Training = training;
            SelectedSessionId = selectedSessionId;
            ShouldNavigate = shouldNavigate;
        }
    }
}
