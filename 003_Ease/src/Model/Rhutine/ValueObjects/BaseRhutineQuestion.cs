/*
 * Holds the texts and kind of one question that RhutineManager raises through
 * RhutineQuestionEvent. All fields are readonly and set once in the constructor. Type tells the
 * receiver which step of the sequence it is showing.
 */
using System;
using SynaptikonFramework.MVC;

namespace Ease.Model.Rhutine.ValueObjects
{
    public class BaseRhutineQuestion : IViewValueObject
    {
        public enum RhutineQuestionType
        {
            AskMiniSession = 0,
            AskMorningReminder = 1,
            AskNightReminder = 2,
            Finished = 3
        };

        public readonly string Title;
        public readonly string Question;
        public readonly string ToggleTitle;
        public readonly RhutineQuestionType Type;

        public BaseRhutineQuestion(string title, string question, string toggleTitle, RhutineQuestionType type)
        {
            Title = title;
            Question = question;
            Type = type;
            ToggleTitle = toggleTitle;
        }
    }
}
