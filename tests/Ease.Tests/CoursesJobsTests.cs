/*
 * Drives the Ease app on the Android host through its courses, training detail, mini session,
 * video and personalisation tabs. Checks are made on the text dump of the screen, on the type of
 * the front activity, and on values read from services in the app's container. Most tests go
 * through WithSignedInApp. It registers a fresh account in a new data folder, starts the app again
 * there so the stored login signs the user in, backs out to the tab bar, runs the test body and
 * then deletes the folder. Premium or Education status is written straight into the current user
 * row by Grant rather than bought. App calls that must be awaited run off the looper through
 * Task.Run, which is then waited on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Host;
using Android.Widget;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Droid.Views.Checkout;
using Ease.Droid.Views.Courses;
using Ease.Droid.Views.Sessions;
using Ease.Droid.Views.Video;
using Ease.Mediator.Customisation;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Mediator.Splash;
using Ease.Mediator.TrainingSelection;
using Ease.Mediator.TrainingSelection.ValueObjects;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Model.Statistics;
using Ease.Training;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.User;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The courses, training detail, mini sessions, videos and personalisation tabs as the user reaches them.
    /// </summary>
    [Collection("server")]
    public class CoursesJobsTests
    {
        [Fact]
        public void CoursesTab_ListsTheCoursesWithProgressAndLock_TheCurrentOneMarked()
        {
            WithSignedInApp(() =>
            {
                // Navigation index 1 is the courses list. A new free user sees two courses: the
                // first (0/5) is marked current and the second (0/4) shows a lock.
                AndroidHost.Tap("navigation", 1);

                var screen = AndroidHost.DescribeScreen();
                // Because the whole block is matched as one string, the item count, the order, the
                // progress values, which image each row shows, the two-space indentation and the
                // line breaks must all match exactly.
                Assert.Contains("trainings_recycler_view LinearLayout 2 items\n"
                    + "  [0] LinearLayout\n    courseTitle TextView \"Basics\"\n    description TextView \"Basics: first steps towards calm\"\n"
                    + "    progress ProgressBar 0/5\n    overviewCellSelected ImageView\n"
                    + "  [1] LinearLayout\n    courseTitle TextView \"Better sleep\"\n    description TextView \"Better sleep: a course for quiet nights\"\n"
                    + "    progress ProgressBar 0/4\n    lockImage ImageView\n", screen);
            });
        }

        [Fact]
        public void TrainingDetail_AnUnlockedCourseBecomesTheCurrentOne_ALockedOneOpensTheCheckout()
        {
            WithSignedInApp(() =>
            {
                AndroidHost.Tap("navigation", 1);
                // The second course, "Better sleep", is locked for a free user, so its
                // call-to-action offers premium and leads to the checkout.
                AndroidHost.Tap("trainings_recycler_view", 1);
                Assert.Contains("cta_button Button \"Unlock with premium\"", AndroidHost.DescribeScreen());
                AndroidHost.Tap("cta_button");
                Assert.IsType<CheckoutActivity>(AndroidHost.CurrentActivity);
                // The first back leaves the checkout and the second leaves the training detail, so
                // the navigation bar is there again for the next taps.
                AndroidHost.Back();
                AndroidHost.Back();

                // Grant replaces the user's status list with "Premium" only. The course detail is
                // then opened again so it is built with the new status.
                Task.Run(() => Grant(App.Container.Resolve<UserDatabaseAccessor>(), "Premium")).Wait();
                AndroidHost.Tap("navigation", 1);
                AndroidHost.Tap("trainings_recycler_view", 1);
                var detail = AndroidHost.DescribeScreen();
                Assert.Contains("courseTitle TextView \"Better sleep\"", detail);
                // The unlocked detail lists four sessions, matching the 0/4 progress, and the
                // first is marked "(Current)".
                Assert.Contains("recycler_view LinearLayout 4 items\n  [0] TextView \"Winding down (Current)\"", detail);
                // On an unlocked course the call-to-action makes it the current training. The tab
                // bar returns showing its title, EaseAppState holds id 2, and the generic data
                // store keeps "lastSelectedTrainingId" as the string "2" for this user.
                AndroidHost.Tap("cta_button");

                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("courseTitle TextView \"Better sleep\"", AndroidHost.DescribeScreen());
                Assert.Equal(2, App.Container.Resolve<EaseAppState>().CurrentTrainingId);
                // Both awaits, the user id and the stored value, run inside Run, so they stay off
                // the looper.
                Assert.Equal("2", Run(async () => (await App.Container.Resolve<IGenericDataAccessor>().GetValueForKey("lastSelectedTrainingId", await UserId())).Value));
            });
        }

        [Fact]
        public void TrainingDetail_TheChosenSessionGoesOnTheOverviewsCardAndPlays()
        {
            WithSignedInApp(() =>
            {
                AndroidHost.Tap("navigation", 1);
                // Opens the first course, then the session at index 2 of its detail list. The
                // chosen session replaces the one on the overview card.
                AndroidHost.Tap("trainings_recycler_view", 0);
                AndroidHost.Tap("recycler_view", 2);
                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("sessionCardTitle TextView \"Letting go\"", AndroidHost.DescribeScreen());
                // Choosing a session fires the rating prompt; back closes it.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("app_rating_social_title")));
                AndroidHost.Back();
                // Playing posts a notification whose text is the session title. It appears only
                // after looper work, hence WaitFor.
                AndroidHost.Tap("playButton");
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.Notifications.Any(n => n.Notification.Text == "Letting go")));
            });
        }

        [Fact]
        public void MiniSessions_ALockedOneOpensTheCheckout_AnUnlockedOneFailsOffline_ThenStartsItsFirstSessionWithTheRemoteLength()
        {
            // One account and data folder serve three app starts, so the locked, offline and
            // online cases all see the same stored user. The folder is deleted once, at the end.
            var dataDir = SignedInAccount();
            OnTabBar(dataDir, () =>
            {
                // Navigation index 2 lists the mini sessions. Without Education, the first one
                // leads to the checkout.
                AndroidHost.Tap("navigation", 2);
                AndroidHost.Tap("trainings_recycler_view", 0);
                Assert.IsType<CheckoutActivity>(AndroidHost.CurrentActivity);
            });
            // EASE_SERVER points at a loopback port with no listener, but only for the middle
            // start. The finally block puts the old value back even if an assert fails; if it was
            // unset, setting null removes the variable again.
            var server = Environment.GetEnvironmentVariable("EASE_SERVER");
            Environment.SetEnvironmentVariable("EASE_SERVER", "http://127.0.0.1:" + DeviceApp.ClosedPort() + "/");
            try
            {
                OnTabBar(dataDir, () => PlayFirstMiniSession(online: false));
            }
            finally
            {
                Environment.SetEnvironmentVariable("EASE_SERVER", server);
            }
            // A new start against the real server, where the same tap now opens the session.
            OnTabBar(dataDir, () => PlayFirstMiniSession(online: true));
            DeviceApp.Delete(dataDir);
        }

        /// <summary>
        /// With Education granted, chooses the first mini session: offline it says so, online it plays for 3:00.
        /// </summary>
        private static void PlayFirstMiniSession(bool online)
        {
            // The grant is written again on each call and leaves "Education" as the only status.
            Task.Run(() => Grant(App.Container.Resolve<UserDatabaseAccessor>(), "Education")).Wait();
            // Switching away and back opens the mini session tab again after the grant.
            AndroidHost.Tap("navigation", 0);
            AndroidHost.Tap("navigation", 2);
            AndroidHost.Tap("trainings_recycler_view", 0);
            if (!online)
            {
                // Offline, the tap shows the connection popup instead of a session, and the
                // offline case ends here.
                Assert.Contains("popupMessageContent TextView \"No internet connection.", AndroidHost.DescribeScreen());
                return;
            }
            Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is SessionDetailActivity));
            // progressText ends with the total length. 3:00 is the remote length, not the user's
            // chosen 10 minutes. FindView returns a View, hence the cast.
            Assert.EndsWith("/ 3:00", ((TextView)DeviceApp.FindView("progressText")).Text);
            Assert.Contains(AndroidHost.Notifications, n => n.Notification.Text == "A short pause");
        }

        [Fact]
        public void Videos_OpenTheVideoScreenWithTheFile_ComingBackFiresTheRating()
        {
            WithSignedInApp(() =>
            {
                // Navigation index 3 lists three videos. Index 1 plays "autopilot.mp4" in its own
                // activity.
                AndroidHost.Tap("navigation", 3);
                Assert.Contains("trainings_recycler_view LinearLayout 3 items", AndroidHost.DescribeScreen());

                AndroidHost.Tap("trainings_recycler_view", 1);
                Assert.IsType<OnBoardingVideoActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("exoplayervideoview VideoView \"autopilot.mp4\" playing", AndroidHost.DescribeScreen());
                // Closing the video returns to the tab bar. The rating prompt arrives there later,
                // so it is waited for.
                AndroidHost.Tap("closeVideoButton");

                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("app_rating_social_positive_button")));
            });
        }

        [Fact]
        public void Personalisation_LengthAndGuidanceReachTheNextDownload_TheReminderIsScheduledAndCancelled()
        {
            WithSignedInApp(() =>
            {
                // Navigation index 4 is personalisation. Defaults: length 10 of 5/10/15/20,
                // guidance "Medium", and the first balloon colour on and disabled.
                AndroidHost.Tap("navigation", 4);
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("lengthHolder LinearLayout 4 items\n  [0] CheckBox off \"5\"\n  [1] CheckBox on \"10\"\n  [2] CheckBox off \"15\"\n  [3] CheckBox off \"20\"\n", screen);
                Assert.Contains("[1] CheckBox on \"Medium\"", screen);
                Assert.Contains("balloon_holder LinearLayout 6 items\n  [0] CheckBox on \"#EBC56A\" disabled", screen);

                // Chooses length 20 and the first guidance entry. The next download for training
                // 1, session 1 then has a name containing "1_1_20_33_", which carries both
                // choices.
                AndroidHost.Tap("lengthHolder", 3);
                AndroidHost.Tap("guidanceHolder", 0);
                var files = App.Container.Resolve<IFileManager>();
                // The download runs off the looper. Its file lands later, so its path is polled
                // with WaitFor.
                var download = Run(() => files.CheckAndDownloadFilesForSession(1, 1));
                Assert.Contains("/1_1_20_33_", download.DownloadedFileName);
                Assert.True(DeviceApp.WaitFor(() => File.Exists(files.GetAudioFilePath(download.DownloadedFileName))));

                // With a time typed and the switch on, one or more alarms are scheduled whose
                // notificationType starts with "MiniSessionDailyReminder", each at 07:30.
                // Switching off must remove every one of them.
                AndroidHost.TypeText("customisation_minisession_time", "07:30");
                AndroidHost.Check("customisation_minisession_switch", true);
                var reminders = AndroidHost.Alarms.Where(a => a.Intent.GetStringExtra("notificationType").StartsWith("MiniSessionDailyReminder")).ToList();
                Assert.NotEmpty(reminders);
                Assert.All(reminders, a => Assert.Equal("07:30", a.TriggerTime.ToString("HH:mm")));
                AndroidHost.Check("customisation_minisession_switch", false);
                Assert.DoesNotContain(AndroidHost.Alarms, a => a.Intent.GetStringExtra("notificationType").StartsWith("MiniSessionDailyReminder"));
            });
        }

        /// <summary>
        /// The tabs can be switched during the balloon animation, while the session already plays.
        /// </summary>
        [Fact]
        public void Personalisation_WhileASessionPlays_ChangesAreNotSaved()
        {
            WithSignedInApp(() =>
            {
                var sessions = App.Container.Resolve<ISessionManager>();
                // Starts the session from the overview card and waits until the session manager
                // reports Playing.
                AndroidHost.Tap("playButton");
                Assert.True(DeviceApp.WaitFor(() => sessions.SessionState == SessionState.Playing));
                AndroidHost.Tap("navigation", 4);
                // The length tap happens while Playing. The stop runs on the looper, and only then
                // is guidance tapped. So the level 33 must be stored, while the length must not
                // become "session_length_longest".
                AndroidHost.Tap("lengthHolder", 3);
                AndroidHost.Invoke(() => sessions.Stop(false));
                AndroidHost.Tap("guidanceHolder", 0);

                // Statistic reads the stored value for the current user. It is polled because
                // saving may finish after the tap.
                Assert.True(DeviceApp.WaitFor(() => Statistic(StatisticFactory.SessionInstructionLevel()).IntValue == 33));
                Assert.NotEqual("session_length_longest", Statistic(StatisticFactory.SessionLength()).TextValue);
            });
        }

        /// <summary>
        /// Starts the app with a new free account signed in (its stored login), on the tab bar.
        /// </summary>
        private static void WithSignedInApp(Action run)
        {
            var dataDir = SignedInAccount();
            OnTabBar(dataDir, run);
            // Delete swallows IOException, so a folder that can't be removed is left behind
            // without failing the test.
            DeviceApp.Delete(dataDir);
        }

        /// <summary>
        /// Registers a new free account in a new data folder, whose next start signs it in.
        /// </summary>
        private static string SignedInAccount()
        {
            // The first start in a new folder only launches and registers. The next start in the
            // same folder signs in with the stored login.
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // A new GUID in each address gives every call its own account on the shared
                // server.
                var email = "courses-" + Guid.NewGuid().ToString("N") + "@example.com";
                // Register runs off the looper through Run and must report Success.
                Assert.True(Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Cora", "secret1")).Success);
            });
            return dataDir;
        }

        private static void OnTabBar(string dataDir, Action run)
        {
            DeviceApp.WithApp(dataDir, () =>
            {
                // Starting with the stored login goes through the launcher, which can stack
                // screens over the tab bar.
                AndroidHost.Launch();
                // A free user's first overview opens the checkout, the server's campaign its message.
                for (int i = 0; i < 3 && !(AndroidHost.CurrentActivity is EaseTabbarActivity); i++)
                {
                    // At most three backs, stopping as soon as the tab bar is in front. If three
                    // are not enough, the next assert fails.
                    AndroidHost.Back();
                }
                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                run();
            });
        }

        /// <summary>
        /// The test's own grant of a status the server never gives (billing answers unpaid) to the signed-in user.
        /// </summary>
        private static async Task Grant(UserDatabaseAccessor users, string status)
        {
            // A new UserTable copies only Id, Name and Email from the current user, so any earlier
            // status is replaced, not added to. Every other column takes UserTable's defaults.
            var user = await users.GetCurrentUser();
            await users.SetCurrentUser(new UserTable { Id = user.Id, Name = user.Name, Email = user.Email, StatusList = status });
        }

        /// <summary>
        /// Resolved anew on each call; used by the reads keyed on the signed-in user.
        /// </summary>
        private static Task<int> UserId() => App.Container.Resolve<IUserManager>().GetCurrntUserId();

        /// <summary>
        /// Runs app work off the main looper and waits for it.
        /// </summary>
        private static T Run<T>(Func<Task<T>> work) => Task.Run(work).Result;

        /// <summary>
        /// Awaits the user id first, then the stored value of that statistic for this user.
        /// </summary>
        private static StatisticValueVO Statistic(Statistic statistic) =>
            Run(async () => await App.Container.Resolve<IStatisticsAccessor>().GetValueForStatistic(statistic, await UserId()));
    }
}
