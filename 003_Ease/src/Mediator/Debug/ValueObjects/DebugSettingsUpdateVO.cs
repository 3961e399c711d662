/*
 * Carries the training variant and push token in both directions. The mediator sends it to fill
 * the debug view, and the view sends it back to submit a change.
 */
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Debug.ValueObjects
{
	public class DebugSettingsUpdateVO : IViewValueObject
	{
		public string TrainingVarinat { get; }
		public string PushToken { get; }
		public DebugSettingsUpdateVO(string trainingVarinat, string pushToken)
		{
			TrainingVarinat = trainingVarinat;
			PushToken = pushToken;
		}
	}
}
