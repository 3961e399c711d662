/*
 * Renders the reminder options the post-registration mediator sends as checkable cards, tracks the
 * one chosen card by its position, and sends that position with the mini-session choice. The no
 * button sends the position alone; the yes button sends it with the parsed hour and minute.
 * _selectedCard is shared by the card handlers and both buttons, and -1 means no card.
 */
using System;
using System.Globalization;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Mediator.Onboarding;
using Ease.Mediator.Onboarding.ValueObjects;
using SynaptikonFramework.MVC;

namespace Ease2.Droid.Views
{
    /// <summary>
    /// The reminder setup after the questionnaire: one of the training reminder cards (or none) and the
    /// daily mini session at a time of day (yes) or not (no).
    /// </summary>
    [Activity]
    public class OnBoardingSetupActivity : AppCompatActivity, IMVCView
    {
        private OnboardingPostRegistrationMediator _mediator;
        private ViewGroup _cards;
        private EditText _miniSessionTime;
        /// <summary>
        /// An index into the cards as laid out, equal to the option's index in
        /// TrainingReminderTimes; -1 when nothing is chosen.
        /// </summary>
        private int _selectedCard = -1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.fragment_onboarding_setup);

            _cards = FindViewById<ViewGroup>(Resource.Id.recycler_view);
            _miniSessionTime = FindViewById<EditText>(Resource.Id.customisation_minisession_time);
            FindViewById<Button>(Resource.Id.no_button).Click += (sender, e) => _mediator.SetData(new OnboardingValuesSetVO(_selectedCard));
            FindViewById<Button>(Resource.Id.yes_button).Click += (sender, e) =>
            {
                DateTime time;
                // Accepts 24-hour text such as 7:05, or 19:30 giving hour 19 and minute 30; text
                // that does not parse makes the press do nothing.
                if (DateTime.TryParseExact(_miniSessionTime.Text, "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                {
                    _mediator.SetData(new OnboardingValuesSetVO(_selectedCard, true, time.Hour, time.Minute));
                }
            };

            _mediator = App.Container.Resolve<OnboardingPostRegistrationMediator>(new TypedParameter(typeof(IMVCView), this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is OnboardingPostDataVO options)
            {
                _cards.RemoveAllViews();
                for (int i = 0; i < options.TrainingReminderTimes.Length; i++)
                {
                    var option = options.TrainingReminderTimes[i];
                    var card = LayoutInflater.Inflate(Resource.Layout.content_setup_cycle_card, _cards, false);
                    // The option's Icon is a drawable name looked up at run time; an unknown name
                    // gives resource id 0.
                    card.FindViewById<ImageView>(Resource.Id.icon).SetImageResource(Resources.GetIdentifier(option.Icon, "drawable", PackageName));
                    card.FindViewById<TextView>(Resource.Id.title).Text = option.Title;
                    card.FindViewById<TextView>(Resource.Id.subtitle).Text = option.Subtitle;
                    var check = card.FindViewById<CheckBox>(Resource.Id.checkbox);
                    // Copied so each card's handler keeps its own index rather than the loop's
                    // final value.
                    var position = i;
                    // One card at most is chosen; choosing it again clears the choice.
                    check.CheckedChange += (sender, e) =>
                    {
                        if (e.IsChecked)
                        {
                            // Records the new choice before unchecking the old card. Example: with
                            // card 0 chosen, checking card 2 sets before to 0 and _selectedCard to
                            // 2; card 0's uncheck event then finds 2, not 0, and leaves the choice
                            // alone.
                            var before = _selectedCard;
                            _selectedCard = position;
                            if (before != -1)
                            {
                                // Finds the old card by child position, which matches the option
                                // index because the cards are added in list order.
                                _cards.GetChildAt(before).FindViewById<CheckBox>(Resource.Id.checkbox).Checked = false;
                            }
                        }
                        else if (_selectedCard == position)
                        {
                            _selectedCard = -1;
                        }
                    };
                    // Tapping anywhere on the card toggles its box, which runs the same handler.
                    card.Click += (sender, e) => check.Toggle();
                    _cards.AddView(card);
                }
            }
        }

        protected override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
