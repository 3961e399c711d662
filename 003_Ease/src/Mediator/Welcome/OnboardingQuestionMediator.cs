/*
 * Runs the onboarding questionnaire. On the first view start it reads the questions from a JSON
 * resource embedded in the given assembly, begins at the question whose id is 0, and sends that
 * question to the view. Each answer from the view moves _currentQuestion along the question graph:
 * text-choice cards add the chosen answer's weight to a running total, and that total can decide
 * the branch. When a non-text card has no next step, the mediator performs the Continue action and
 * sends AllAnsweredVO. The question array, the current question and the accumulated weight are all
 * kept for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Interfaces.System;
using Ease.Interface;

namespace Ease.Mediator.Welcome {
    public class OnboardingQuestionMediator : EaseBaseMediator  {		
		/// <summary>
		/// This is a manifest resource name, looked up in the assembly passed to the constructor.
		/// </summary>
		private const string dataLocation = "Ease.Resources.OnboardingQuestions.json";
        
		/// <summary>
		/// The numeric values match the JSON "type" field. A raw type outside these four matches no
		/// case in processAnswer, so the same question is sent again.
		/// </summary>
		public enum QuestionCardType {
			Static_Text = -1, 
			Choose_Icon = 0, 
			Choose_Text = 10, 
			Choose_Body = 20
		}

		/// <summary>
		/// Maps the JSON root; questionsLength is copied onto each card as TotalQuestions, so the
		/// count shown comes from the file, not from the array length.
		/// </summary>
		internal class QuestionsJson {
			public QuestionsJson () {}

			[JsonProperty(PropertyName = "questions")]
			public OnboardingQuestionVO[] Questions { get; set; }

			[JsonProperty (PropertyName = "questionsLength")]
			public int QuestionsAmount { get; set; }
		}

		public class OnboardingQuestionVO : IViewValueObject {
			/// <summary>
			/// The value is cast from RawType, whose getter is private, so other code reads only
			/// the typed value.
			/// </summary>
			public QuestionCardType Type {
				get {
					return (QuestionCardType)RawType;
				}
			}

			[JsonProperty (PropertyName = "id")]
			public int Id { get; set; }

			[JsonProperty (PropertyName = "type")]
			public int RawType { private get; set; }

            [JsonProperty(PropertyName = "title")]
            public string Title { get; set; }

            [JsonProperty(PropertyName = "description")]
            public string Description { get; set; }

			[JsonProperty (PropertyName = "button")]
			public string ButtonTitle { get; set; }

            /// <summary>
            /// Each next step pairs a cumulative weight with a question id, and that id is used as
            /// an index into the questions array, so every question must sit at the array position
            /// equal to its id.
            /// </summary>
            [JsonProperty(PropertyName = "nextstep")]
            public OnboardingQuestionNextStepVO[] NextSteps { get; set; }

			[JsonProperty (PropertyName = "answers")]
            public OnboardingQuestionAnswerVO[] Answers { get; set; }

			/// <summary>
			/// This has no JSON mapping; sendNewQuestion fills it in just before the card goes to
			/// the view.
			/// </summary>
			public int TotalQuestions { get; set; }

            [JsonProperty(PropertyName = "questionNr")]
            public int QuestionNr { get; set; }
		}

		public class OnboardingQuestionNextStepVO
        {
            [JsonProperty(PropertyName = "total_weight")]
            public int TotalWeight { get; set; }

            [JsonProperty(PropertyName = "questionid")]
            public int Questionid { get; set; }
        }

		public class OnboardingQuestionAnswerVO {
            [JsonProperty(PropertyName = "id")]
            public int Id { get; set; }

            [JsonProperty(PropertyName = "weight")]
            public int Weight { get; set; }

            [JsonProperty(PropertyName = "answer")]
            public string Answer { get; set; }

            [JsonProperty(PropertyName = "description")]
            public string Description { get; set; }
		}

		/// <summary>
		/// Sent by the view; for text-choice cards, AnswerId is the position in Answers, not the
		/// answer's Id.
		/// </summary>
		public class OnboardingQuestionUserAnswerVO : IViewValueObject {
			public OnboardingQuestionUserAnswerVO(int answerId) {
				AnswerId = answerId;
			}
			public int AnswerId { get; }
		}

        /// <summary>
        /// Holds the sum of all text-choice weights answered so far; it is never reset within an
        /// instance.
        /// </summary>
        private int _questionWeight  = 0;
        private OnboardingQuestionVO[] _questions;

        private OnboardingQuestionVO _currentQuestion;
        private int _totalQuestionsNr;

        private readonly Assembly _assembly;

        private ITrackingManager _trackingManager;

        public OnboardingQuestionMediator(IMVCView view, IEaseViewManager viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUserFeedbackHelper userFeedbackHelperFactory, Assembly assembly, ITrackingManager trackingManager, IUIThreadDispatcher uIThreadDispatcher)
            : base(view, viewManager, logger, scheduledTasksManager, appState, uIThreadDispatcher, userFeedbackHelperFactory)
        {
            _assembly = assembly;
            _trackingManager = trackingManager;
        }

        protected override Task ProcessViewData(IViewValueObject data)
        {
            var answerVO = data as OnboardingQuestionUserAnswerVO;
            if (answerVO != null)
            {
                processAnswer(answerVO);
            }

            return base.ProcessViewData(data);
        }

        protected override async Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            // Loading happens only while no question is current, so later view starts leave the
            // questionnaire where it is and send nothing.
            if (_currentQuestion == null)
            {
                try
                {
                    using (Stream stream = _assembly.GetManifestResourceStream(dataLocation))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        char[] fileContents = new char[reader.BaseStream.Length];
                        await reader.ReadAsync(fileContents, 0, (int)reader.BaseStream.Length);
                        string json = new string(fileContents);
                        QuestionsJson decodedQuestions = JsonConvert.DeserializeObject<QuestionsJson>(json);
                        _totalQuestionsNr = decodedQuestions.QuestionsAmount;
                        _questions = decodedQuestions.Questions;
                    }
                }
                catch (Exception e)
                {
                    // On failure _questions stays null, so no question is sent and the view
                    // receives nothing.
                    _logger.LogMessage(LogLevel.Error, "Failed to read the onboarding questions: " + e.Message);
                }

                if (_questions != null && _questions.Length > 0)
                {
                    // The resource must contain a question with Id 0; First throws if none exists.
                    _currentQuestion = _questions.First(x => x.Id == 0);
                    sendNewQuestion();
                }
            }
        }

		private void processAnswer(OnboardingQuestionUserAnswerVO answer)
		{
			switch (_currentQuestion.Type)
            {
                case QuestionCardType.Static_Text:
                case QuestionCardType.Choose_Icon:
                case QuestionCardType.Choose_Body:

                    // These card types ignore the answer and always follow the first next step.
                    if (_currentQuestion.NextSteps != null)
                    {
                        _currentQuestion = _questions[_currentQuestion.NextSteps[0].Questionid];
                    }
                    else
                    {
                        // This is the end of the questionnaire: the return skips sendNewQuestion,
                        // so AllAnsweredVO is the last update the view gets.
                        _actionViewManager.PerformAction(Model.ViewEnumeration.OnBoardingQuestions, Model.EaseViewActions.Continue);
                        UpdateView(new AllAnsweredVO());
                        return;
                    }
                    break;

                case QuestionCardType.Choose_Text:

                    // Example: answers weighing 2 and then 3 make the running total 5, so a card
                    // with next steps weighted 3 and 5 branches to the question of the step
                    // weighted 5.
                    var answerVO = _currentQuestion.Answers[answer.AnswerId];
                    _questionWeight += answerVO.Weight;

                    // Text-choice cards must have NextSteps; a single step is taken regardless of
                    // the weight.
                    if ((_currentQuestion.NextSteps.Length == 1))
                    {
                        _currentQuestion = _questions[_currentQuestion.NextSteps[0].Questionid];    
                    }
                    else 
                    {
                        // Some next step must match the total exactly; First throws otherwise.
                        _currentQuestion = _questions[_currentQuestion.NextSteps.First(x => x.TotalWeight == _questionWeight)
                                                                                .Questionid];
                    }
                    break;
			}

			sendNewQuestion ();
		}

        private void sendNewQuestion()
        {
            // The event name carries the question id, e.g. question 4 gives "o_question_4".
            _trackingManager?.TrackEvent("o_question_" + _currentQuestion.Id);
            _currentQuestion.TotalQuestions = _totalQuestionsNr;
            UpdateView(_currentQuestion);
        }
	}

    /// <summary>
    /// Carries no data; it only signals that the questionnaire is finished.
    /// </summary>
    public class AllAnsweredVO : IViewValueObject
    {   
    }
}
