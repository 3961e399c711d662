/*
 * Immutable snapshot of the session length, instruction level, training id and state that the
 * session detail mediator sends on state changes.
 */
using Ease.Training;
using SynaptikonFramework.MVC;

namespace Ease.Mediator.Session.ValueObjects
{
    public class CurrentSessionInfoVO : IViewValueObject
    {
        public int Duration { get; }
        public int InstructionLevel { get; }
        public int TrainingId { get; }
        public SessionState State { get; }


        /// <summary>
        /// Duration takes the length exactly as given; no unit conversion happens here.
        /// </summary>
        public CurrentSessionInfoVO(int duration, int instructionLevel, int currentTrainingId, SessionState sessionState)
        {
	        TrainingId = currentTrainingId;
            InstructionLevel = instructionLevel;
            Duration = duration;
	        State = sessionState;
        }     
    }
}
