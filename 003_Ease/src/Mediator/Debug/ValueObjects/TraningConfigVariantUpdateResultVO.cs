/*
 * Carries the training variant read back after a debug change, sent to the view once the training
 * config has been updated.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Debug.ValueObjects
{
    public class TraningConfigVariantUpdateResultVO: IViewValueObject
    {
        public string TrainingVarinat { get; }
        public TraningConfigVariantUpdateResultVO(string trainingVarinat)
        {
            TrainingVarinat = trainingVarinat;
        }
    }
}
