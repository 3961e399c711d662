/*
 * Defines the answer objects handed to RhutineManager.ProcessRhutineAnswer, which picks its branch
 * by their runtime type. Also defines the morning question, the only question that carries a list
 * of choices. Time answers wrap a TimeSelectedVO. The morning answer holds the chosen id and an on
 * flag that defaults to false, and SetTrainingReminderValue treats off or an id of -1 as no
 * reminder.
 */
using Ease.Mediator.Customisation.ValueObjects;
using SynaptikonFramework.MVC;

namespace Ease.Model.Rhutine.ValueObjects
{
	public class BaseRhutineAnswer : IViewValueObject
	{
		public BaseRhutineAnswer()
		{
		}
	}

    public class RhutineMiniSessionAnswer : BaseRhutineAnswer
    {
        public readonly TimeSelectedVO TimeSelected;

        public RhutineMiniSessionAnswer(TimeSelectedVO timeSelected)
        {
            TimeSelected = timeSelected;
        }
    }

    public class RhutineMorningQuestion : BaseRhutineQuestion
    {
        public string[] Options { get; private set; }

        /// <summary>
        /// Passes an empty toggle title and fixes the type to AskMorningReminder.
        /// </summary>
        public RhutineMorningQuestion(string title, string description, string[] options) : base(title, description, "", BaseRhutineQuestion.RhutineQuestionType.AskMorningReminder)
        {
            Options = options;
        }
    }

    public class RhutineMorningAnswer : BaseRhutineAnswer
    {
        public readonly int AnswerId;
        public readonly bool On;

        public RhutineMorningAnswer(int answerId, bool on = false)
        {
            AnswerId = answerId;
            On = on;
        }
    }

    public class RhutineNightAnswer : BaseRhutineAnswer
    {
        public readonly TimeSelectedVO TimeSelected;

        public RhutineNightAnswer(TimeSelectedVO answer)
        {
            TimeSelected = answer;
        }
    }
}
