/*
 * Builds the personalisation choices from the mediator's CustomisationLoadedVO: session lengths
 * and guidance levels as groups of checkboxes where one is checked, a reminder switch with a typed
 * time, and read-only balloon colour boxes. Each group is rebuilt on every load. A tap checks only
 * the tapped box and sends the change value object built for it. The static arrays map a position
 * in each group to the enum value it stands for. The reminder switch parses the typed time before
 * anything is sent.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Autofac;
using Ease.Mediator.Customisation;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Model;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Customisation
{
    /// <summary>
    /// The personalisation tab: the session lengths (minutes) and the spoken guidance to choose from, the daily
    /// mini-session reminder (its time typed as HH:mm, then switched on) and the balloon colours.
    /// </summary>
    public class CustomisationFragment : Fragment, IMVCView
    {
        /// <summary>
        /// In the order of CustomisationLoadedVO.SessionLengths, shortest first.
        /// </summary>
        private static readonly EaseAppConfigDatabaseAccessor.SessionLength[] Lengths =
        {
            EaseAppConfigDatabaseAccessor.SessionLength.session_length_short,
            EaseAppConfigDatabaseAccessor.SessionLength.session_length_medium,
            EaseAppConfigDatabaseAccessor.SessionLength.session_length_long,
            EaseAppConfigDatabaseAccessor.SessionLength.session_length_longest,
        };

        /// <summary>
        /// Parallel to GuidanceTitles: the same index gives the level and its label.
        /// </summary>
        private static readonly EaseAppConfigDatabaseAccessor.GuidanceLevel[] Guidances =
        {
            EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_short,
            EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_medium,
            EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_long,
        };

        private static readonly int[] GuidanceTitles = { Resource.String.guidance_short, Resource.String.guidance_medium, Resource.String.guidance_long };

        private CustomisationMediator _mediator;
        private ViewGroup _lengths;
        private ViewGroup _guidance;
        private ViewGroup _balloons;
        private Switch _reminder;
        private EditText _reminderTime;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.content_customisation_item, container, false);
            _lengths = view.FindViewById<ViewGroup>(Resource.Id.lengthHolder);
            _guidance = view.FindViewById<ViewGroup>(Resource.Id.guidanceHolder);
            _balloons = view.FindViewById<ViewGroup>(Resource.Id.balloon_holder);
            _reminderTime = view.FindViewById<EditText>(Resource.Id.customisation_minisession_time);
            _reminder = view.FindViewById<Switch>(Resource.Id.customisation_minisession_switch);
            // Click fires only on a user tap, so setting Checked in UpdateView never sends a
            // reminder change.
            _reminder.Click += (sender, e) => reminderSwitched();

            _mediator = App.Container.Resolve<CustomisationMediator>(new TypedParameter(typeof(IMVCView), this));
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is CustomisationLoadedVO loaded)
            {
                _lengths.RemoveAllViews();
                for (int i = 0; i < loaded.SessionLengths.Length; i++)
                {
                    // Copying into a loop-local is needed: all lambdas share the single for
                    // variable i, which holds the final count once the loop ends.
                    var length = Lengths[i];
                    // The label is the length value itself; the box is checked when it equals the
                    // current length.
                    addOption(_lengths, loaded.SessionLengths[i].ToString(), loaded.SessionLengths[i] == loaded.CurrentSessionLength, () => new ChangeSessionLengthVO(length));
                }

                _guidance.RemoveAllViews();
                for (int i = 0; i < Guidances.Length; i++)
                {
                    var guidance = Guidances[i];
                    addOption(_guidance, GetString(GuidanceTitles[i]), guidance == loaded.CurrentGuidance, () => new ChangeSessionGuidanceVO(guidance));
                }

                // The time field is filled after the switch, so it shows the stored time whether
                // the reminder is on or off.
                _reminder.Checked = loaded.MiniSessionsEnabled;
                _reminderTime.Text = loaded.MiniSessionsTime;

                _balloons.RemoveAllViews();
                for (int i = 0; i < loaded.BalloonColours.Length; i++)
                {
                    // Colours print as six hex digits: 0xFF8800 shows as "#FF8800". The boxes are
                    // disabled, so they only display the selected index.
                    _balloons.AddView(new CheckBox(Context) { Text = "#" + loaded.BalloonColours[i].ToString("X6"), Checked = i == loaded.SelectedBalloonColourIndex, Enabled = false });
                }
            }
        }

        /// <summary>
        /// One of a group of choices: choosing it marks it alone and sends its value object.
        /// </summary>
        private void addOption(ViewGroup group, string text, bool chosen, Func<IViewValueObject> change)
        {
            var option = new CheckBox(Context) { Text = text, Checked = chosen };
            option.Click += (sender, e) =>
            {
                // Every child must be a CheckBox added here; the tapped one ends up the only
                // checked box in its group.
                for (int i = 0; i < group.ChildCount; i++)
                {
                    ((CheckBox)group.GetChildAt(i)).Checked = group.GetChildAt(i) == option;
                }
                // The value object is built only when tapped, from the value captured for that
                // option.
                _mediator.SetData(change());
            };
            group.AddView(option);
        }

        /// <summary>
        /// On sets the reminder at the typed time (without a valid time the switch stays off); off cancels it.
        /// </summary>
        private void reminderSwitched()
        {
            DateTime time;
            if (!_reminder.Checked)
            {
                // Switching off sends no time; 0 and 0 only fill the fields.
                _mediator.SetData(new TimeSelectedVO(false, 0, 0));
            }
            else if (DateTime.TryParseExact(_reminderTime.Text, "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                // Reached only when the text parses as H:mm under the invariant culture: "7:05"
                // and "07:05" give 7 and 5, while "7:5" or "25:00" fail.
                _mediator.SetData(new TimeSelectedVO(true, time.Hour, time.Minute));
            }
            else
            {
                // An unparsable time flips the switch back and the mediator is not told.
                _reminder.Checked = false;
            }
        }

        public override void OnDestroy()
        {
            // Disposing here ends the mediator with the fragment that created it.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
