/*
 * Drives the app's onboarding on a simulated phone through AndroidHost, with one fresh account per
 * test. Each test hands its steps to OnNewAccount, which registers a unique account against the
 * shared server collection. It then backs out of the screen shown after sign-up and asserts that
 * the questionnaire is current before running those steps. The questionnaire test walks the
 * screens by tapping answers, while the reminder tests jump straight to the setup activity through
 * OpenReminderSetup. The welcome test passes a second step that runs after a relaunch on the same
 * data folder, so it sees what the first run stored.
 */
using System;
using System.Linq;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Droid.Views.Bridge;
using Ease.Interface;
using Ease.Model;
using Ease2.Droid.Views;
using NNAuthentication.Auth.ValueObjects;
using SynaptikonFramework.MVC;
using SynaptikonFramework.MVC.Auth;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The onboarding on the phone: a new account answers the questionnaire, then sets its reminders.
    /// </summary>
    [Collection("server")]
    public class OnboardingJobsTests
    {
        [Fact]
        public void Questionnaire_FollowsTheAnswersWeightToItsBranchAndContinuesToTheReminderSetup()
        {
            OnNewAccount(() =>
            {
                Assert.Contains("title TextView \"Welcome\"", AndroidHost.DescribeScreen());
                AndroidHost.Tap("continueButton");
                var screen = AndroidHost.DescribeScreen();
                // Continuing from the welcome screen moves the counter to the second of four
                // screens, the first one with answer buttons.
                Assert.Contains("progressText TextView \"2/4\"", screen);
                Assert.Contains("Button \"Now and then\"", screen);

                // "Now and then" weighs 2: the branch of total weight 2 is the body question.
                AndroidHost.Tap("recycler_view", 1);
                Assert.Contains("title TextView \"Your body\"", AndroidHost.DescribeScreen());
                // Tapping the first answer on the body question leads to the thank-you screen.
                AndroidHost.Tap("recycler_view", 0);
                Assert.Contains("title TextView \"Thank you\"", AndroidHost.DescribeScreen());
                AndroidHost.Tap("continueButton");

                // Continuing hands over to the reminder setup, and the questions activity must no
                // longer be among the open activities.
                Assert.IsType<OnBoardingSetupActivity>(AndroidHost.CurrentActivity);
                Assert.DoesNotContain(AndroidHost.Activities, a => a is OnBoardingQuestionsActivity);
            });
        }

        [Fact]
        public void ReminderSetup_SchedulesTheChosenRemindersAndFinishesTheOnboarding()
        {
            OnNewAccount(() =>
            {
                // Reaches the setup without answering the questionnaire.
                OpenReminderSetup();
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("title TextView \"In the morning\"", screen);
                Assert.Contains("subtitle TextView \"At 21:00\"", screen);
                Assert.Contains("icon ImageView ic_training_reminder_4", screen);

                // Taps the third list entry, sets the mini-session time to 7:30 and confirms with
                // yes; the app must then move on to the tab-bar activity.
                AndroidHost.Tap("recycler_view", 2);
                AndroidHost.TypeText("customisation_minisession_time", "7:30");
                AndroidHost.Tap("yes_button");
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));

                // Each reminder: six days at the chosen time and a last one the day after.
                var alarms = AndroidHost.Alarms;
                // 14 = 7 training alarms + 7 mini-session alarms, told apart by the prefix of
                // their notificationType extra.
                Assert.Equal(14, alarms.Count);
                var training = alarms.Where(a => a.Intent.GetStringExtra("notificationType").StartsWith("TrainingReminder_")).ToList();
                Assert.Equal(7, training.Count);
                Assert.All(training, a => Assert.Equal("18:00", a.TriggerTime.ToString("HH:mm")));
                // The first training alarm and the seventh, the one after the six daily ones,
                // carry different titles.
                Assert.Equal("Time for your session", training[0].Intent.GetStringExtra("title"));
                Assert.Equal("We miss you", training[6].Intent.GetStringExtra("title"));
                var mini = alarms.Where(a => a.Intent.GetStringExtra("notificationType").StartsWith("MiniSessionDailyReminder_")).ToList();
                Assert.Equal(7, mini.Count);
                Assert.All(mini, a => Assert.Equal("07:30", a.TriggerTime.ToString("HH:mm")));
                Assert.Equal("Mini sessions are still here", mini[6].Intent.GetStringExtra("title"));
                // Confirming also ends the onboarding in the app state resolved from the
                // container.
                Assert.False(App.Container.Resolve<EaseAppState>().IsInOnboarding);
            });
        }

        [Fact]
        public void ReminderSetup_WithoutChoicesSchedulesNoneAndStillGoesOn()
        {
            OnNewAccount(() =>
            {
                OpenReminderSetup();
                // Declining with no still leads on to the tab bar.
                AndroidHost.Tap("no_button");

                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));
                // No reminder was chosen, so not a single alarm may be scheduled.
                Assert.Empty(AndroidHost.Alarms);
            });
        }

        [Fact]
        public void WelcomeMessage_ShownOnceOnTheOverviewAfterTheOnboarding()
        {
            OnNewAccount(() =>
            {
                OpenReminderSetup();
                AndroidHost.Tap("no_button");
                // The welcome popup appears after the tab bar opens, so its title is polled for
                // rather than read once.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("popupMessageTitle TextView \"Welcome to Ease!\"")));
                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                // The popup is a dialog: the overview under it takes no tap.
                Assert.Throws<ArgumentException>(() => AndroidHost.Tap("playButton"));
                // Closing the popup must remove its title from the screen description.
                AndroidHost.Tap("popupMessageButton");
                Assert.DoesNotContain("popupMessageTitle", AndroidHost.DescribeScreen());
            }, afterNewStart: () =>
            {
                // The relaunch reuses the data folder, so the stored login leads back to the tab
                // bar, and the welcome message must not appear again.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));
                Assert.DoesNotContain("Welcome to Ease!", AndroidHost.DescribeScreen());
            });
        }

        /// <summary>
        /// Starts the app, registers a new account on the register form
        /// and runs the test on the questionnaire it opens; then, if asked, starts the app again with its stored login.
        /// </summary>
        private static void OnNewAccount(Action run, Action afterNewStart = null)
        {
            // A new data folder for each call keeps stored logins and local data apart between
            // tests.
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                AndroidHost.Tap("newUserButton");
                AndroidHost.TypeText("textUserName", "Ona");
                // The Guid in "N" form (32 hex digits, no hyphens) makes every email new, so each
                // registration creates a fresh account on the server that the collection shares.
                AndroidHost.TypeText("textEmailAddress", "onboarding-" + Guid.NewGuid().ToString("N") + "@example.com");
                AndroidHost.TypeText("textPassword", "secret1");
                AndroidHost.Tap("LoginSubmitButton");
                // The server's welcome campaign shows its message over the first screen after the sign-up.
                DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is GenericBridgeActivity);
                // Back closes the campaign screen, after which the questionnaire must be the
                // current activity.
                AndroidHost.Back();
                Assert.IsType<OnBoardingQuestionsActivity>(AndroidHost.CurrentActivity);
                run();
            });
            // The second phase runs only when a step was given, as a new app run on the same data
            // folder.
            if (afterNewStart != null)
            {
                DeviceApp.WithApp(dataDir, () =>
                {
                    AndroidHost.Launch();
                    afterNewStart();
                });
            }
            DeviceApp.Delete(dataDir);
        }

        private static void OpenReminderSetup()
        {
            // Jumps to the personalisation view through the app's view manager, invoked via
            // AndroidHost; the wait then confirms that the setup activity opened.
            AndroidHost.Invoke(() => App.Container.Resolve<IEaseViewManager>().JumpToView(ViewEnumeration.Pesonalisation));
            Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is OnBoardingSetupActivity));
        }
    }
}
