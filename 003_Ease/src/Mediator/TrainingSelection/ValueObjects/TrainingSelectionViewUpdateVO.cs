using SynaptikonFramework.MVC;

namespace Ease.Mediator.TrainingSelection.ValueObjects
{
    /// <summary>
    /// The list of trainings to show.
    /// </summary>
    public class TrainingSelectionViewUpdateVO : IViewValueObject
    {
        public TrainingSelectionItemVO[] Trainings { get; }

        public TrainingSelectionViewUpdateVO(TrainingSelectionItemVO[] trainings)
        {
            Trainings = trainings;
        }
    }
}
