/*
 * Shows the questions the onboarding mediator sends, one at a time, and reports each choice back
 * as an answer index. Each question value object rebuilds the answer buttons. A question with no
 * answers shows the continue button, which reports index 0. When the mediator sends AllAnsweredVO,
 * the activity closes.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Mediator.Welcome;
using SynaptikonFramework.MVC;

namespace Ease2.Droid.Views
{
    /// <summary>
    /// The onboarding questionnaire.
    /// One question at a time with its answers; a card without answers moves on with its button.
    /// </summary>
    [Activity]
    public class OnBoardingQuestionsActivity : AppCompatActivity, IMVCView
    {
        private OnboardingQuestionMediator _mediator;
        private TextView _progress;
        private TextView _title;
        private TextView _description;
        private ViewGroup _answers;
        private Button _continue;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_setup_cycle);

            _progress = FindViewById<TextView>(Resource.Id.progressText);
            _title = FindViewById<TextView>(Resource.Id.title);
            _description = FindViewById<TextView>(Resource.Id.description);
            _answers = FindViewById<ViewGroup>(Resource.Id.recycler_view);
            _continue = FindViewById<Button>(Resource.Id.continueButton);
            // The lambda reads _mediator only when clicked, which is after the resolve below has
            // set it.
            _continue.Click += (sender, e) => _mediator.SetData(new OnboardingQuestionMediator.OnboardingQuestionUserAnswerVO(0));

            _mediator = App.Container.Resolve<OnboardingQuestionMediator>(new TypedParameter(typeof(IMVCView), this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is OnboardingQuestionMediator.OnboardingQuestionVO question)
            {
                // For example, the third of seven questions shows 3/7.
                _progress.Text = question.QuestionNr + "/" + question.TotalQuestions;
                _title.Text = question.Title;
                _description.Text = question.Description;
                // Clears the previous question's buttons so answers do not pile up.
                _answers.RemoveAllViews();
                // The answer's position in the list is what the mediator takes, not its id.
                for (int i = 0; i < (question.Answers?.Length ?? 0); i++)
                {
                    // Copied on each pass so each button's handler keeps its own index; without
                    // the copy, every handler would read the loop variable's final value.
                    var position = i;
                    var answer = new Button(this) { Text = question.Answers[i].Answer };
                    answer.Click += (sender, e) => _mediator.SetData(new OnboardingQuestionMediator.OnboardingQuestionUserAnswerVO(position));
                    _answers.AddView(answer);
                }
                _continue.Text = question.ButtonTitle;
                // Counts the buttons just added: zero answers, including a null list, shows
                // continue; otherwise only the answer buttons move on.
                _continue.Visibility = _answers.ChildCount == 0 ? ViewStates.Visible : ViewStates.Gone;
            }
            else if (data is AllAnsweredVO)
            {
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            // Pairs with the resolve in OnCreate, which gave the mediator this activity as its
            // view.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
