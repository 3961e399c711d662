using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Droid.Views.Checkout;
using Ease.Droid.Views.Courses;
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
                AndroidHost.Tap("navigation", 1);

                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("trainings_recycler_view LinearLayout 2 items\n"
                    + "  [0] LinearLayout\n    courseTitle TextView \"Basics\"\n    description TextView \"Basics: first steps towards calm\"\n"
                    + "    progress ProgressBar 0/3\n    overviewCellSelected ImageView\n"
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
                AndroidHost.Tap("trainings_recycler_view", 1);
                Assert.Contains("cta_button Button \"Unlock with premium\"", AndroidHost.DescribeScreen());
                AndroidHost.Tap("cta_button");
                Assert.IsType<CheckoutActivity>(AndroidHost.CurrentActivity);
                AndroidHost.Back();
                AndroidHost.Back();

                Task.Run(() => Grant(App.Container.Resolve<UserDatabaseAccessor>(), "Premium")).Wait();
                AndroidHost.Tap("navigation", 1);
                AndroidHost.Tap("trainings_recycler_view", 1);
                var detail = AndroidHost.DescribeScreen();
                Assert.Contains("courseTitle TextView \"Better sleep\"", detail);
                Assert.Contains("recycler_view LinearLayout 4 items\n  [0] TextView \"Winding down (Current)\"", detail);
                AndroidHost.Tap("cta_button");

                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("courseTitle TextView \"Better sleep\"", AndroidHost.DescribeScreen());
                Assert.Equal(2, App.Container.Resolve<EaseAppState>().CurrentTrainingId);
                Assert.Equal("2", Run(async () => (await App.Container.Resolve<IGenericDataAccessor>().GetValueForKey("lastSelectedTrainingId", await UserId())).Value));
            });
        }

        [Fact]
        public async Task MiniSessions_AnUnlockedOneStartsItsFirstSessionWithTheRemoteLength_ALockedOneOpensTheCheckout()
        {
            using (var app = new TestApp())
            {
                await app.Container.Resolve<EaseAppInitializationManager>().InitializeApp();
                await app.Container.Resolve<ILoginManager>().Register("mini-" + Guid.NewGuid().ToString("N") + "@example.org", "Mo", "secret-3");
                var sessions = DispatchProxy.Create<ISessionManager, RecordingSessionManager>();
                var view = new RecordingView();
                var mediator = app.Container.Resolve<TrainingSelectionViewMediator>(new TypedParameter(typeof(IMVCView), view),
                    new NamedParameter("showMiniSessions", true), new TypedParameter(typeof(ISessionManager), sessions));

                mediator.SetData(new ViewStartedVO(new Dictionary<string, string>()));
                mediator.SetData(new TrainingSelectedVO((await Shown<TrainingSelectionViewUpdateVO>(view)).Trainings[0]));
                await app.Views.WaitForJump(ViewEnumeration.Checkout);

                await Grant(app.Container.Resolve<UserDatabaseAccessor>(), "Education");
                view.Shown.Clear();
                mediator.SetData(new ViewStartedVO(new Dictionary<string, string>()));
                var trainings = (await Shown<TrainingSelectionViewUpdateVO>(view)).Trainings;
                Assert.Equal(new[] { 8, 9, 10 }, trainings.Select(t => t.Id));
                mediator.SetData(new TrainingSelectedVO(trainings[0]));

                await app.Views.WaitForJump(ViewEnumeration.SessionDetailView);
                var init = ((RecordingSessionManager)(object)sessions).Inits.Single();
                Assert.Equal(new object[] { 8, trainings[0].Progress.Sessions.First().Value.SessionId, 3 * 60000 }, init.Take(3));
            }
        }

        [Fact]
        public void Videos_OpenTheVideoScreenWithTheFile_ComingBackFiresTheRating()
        {
            WithSignedInApp(() =>
            {
                AndroidHost.Tap("navigation", 3);
                Assert.Contains("trainings_recycler_view LinearLayout 3 items", AndroidHost.DescribeScreen());

                AndroidHost.Tap("trainings_recycler_view", 1);
                Assert.IsType<OnBoardingVideoActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("exoplayervideoview VideoView \"autopilot.mp4\" playing", AndroidHost.DescribeScreen());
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
                AndroidHost.Tap("navigation", 4);
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("lengthHolder LinearLayout 4 items\n  [0] CheckBox off \"5\"\n  [1] CheckBox on \"10\"\n  [2] CheckBox off \"15\"\n  [3] CheckBox off \"20\"\n", screen);
                Assert.Contains("[1] CheckBox on \"Medium\"", screen);
                Assert.Contains("balloon_holder LinearLayout 6 items\n  [0] CheckBox on \"#EBC56A\" disabled", screen);

                AndroidHost.Tap("lengthHolder", 3);
                AndroidHost.Tap("guidanceHolder", 0);
                var files = App.Container.Resolve<IFileManager>();
                var download = Run(() => files.CheckAndDownloadFilesForSession(1, 1));
                Assert.Contains("/1_1_20_33_", download.DownloadedFileName);
                Assert.True(DeviceApp.WaitFor(() => File.Exists(files.GetAudioFilePath(download.DownloadedFileName))));

                AndroidHost.TypeText("customisation_minisession_time", "07:30");
                AndroidHost.Check("customisation_minisession_switch", true);
                var reminders = AndroidHost.Alarms.Where(a => a.Intent.GetStringExtra("notificationType").StartsWith("MiniSessionDailyReminder")).ToList();
                Assert.NotEmpty(reminders);
                Assert.All(reminders, a => Assert.Equal("07:30", a.TriggerTime.ToString("HH:mm")));
                AndroidHost.Check("customisation_minisession_switch", false);
                Assert.DoesNotContain(AndroidHost.Alarms, a => a.Intent.GetStringExtra("notificationType").StartsWith("MiniSessionDailyReminder"));
            });
        }

        [Fact]
        public async Task Personalisation_WhileASessionPlays_ChangesAreNotSaved()
        {
            using (var app = new TestApp())
            {
                await app.Container.Resolve<EaseAppInitializationManager>().InitializeApp();
                await app.Container.Resolve<ILoginManager>().Register("play-" + Guid.NewGuid().ToString("N") + "@example.org", "Pia", "secret-4");
                var userId = await app.Container.Resolve<IUserManager>().GetCurrntUserId();
                var statistics = app.Container.Resolve<IStatisticsAccessor>();
                var sessions = app.Container.Resolve<ISessionManager>();
                var view = new RecordingView();
                var mediator = app.Mediator<CustomisationMediator>(view);
                mediator.SetData(new ViewStartedVO(new Dictionary<string, string>()));
                await Shown<CustomisationLoadedVO>(view);

                await sessions.InitSessionAsync(1, 1, 60000, 66, 1, userId);
                Assert.Equal(SessionState.Playing, sessions.SessionState);
                mediator.SetData(new ChangeSessionLengthVO(EaseAppConfigDatabaseAccessor.SessionLength.session_length_longest));
                sessions.Stop(false);
                mediator.SetData(new ChangeSessionGuidanceVO(EaseAppConfigDatabaseAccessor.GuidanceLevel.guidance_short));

                for (int i = 0; i < 200 && (await statistics.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), userId)).IntValue != 33; i++)
                {
                    await Task.Delay(25);
                }
                Assert.Equal(33, (await statistics.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), userId)).IntValue);
                Assert.NotEqual("session_length_longest", (await statistics.GetValueForStatistic(StatisticFactory.SessionLength(), userId)).TextValue);
            }
        }

        /// <summary>
        /// Starts the app with a new free account signed in (its stored login), on the tab bar.
        /// </summary>
        private static void WithSignedInApp(Action run)
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = "courses-" + Guid.NewGuid().ToString("N") + "@example.com";
                Assert.True(Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Cora", "secret1")).Success);
            });
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // A free user's first overview opens the checkout, the server's campaign its message.
                for (int i = 0; i < 3 && !(AndroidHost.CurrentActivity is EaseTabbarActivity); i++)
                {
                    AndroidHost.Back();
                }
                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                run();
            });
            DeviceApp.Delete(dataDir);
        }

        /// <summary>
        /// The test's own grant of a status the server never gives (billing answers unpaid) to the signed-in user.
        /// </summary>
        private static async Task Grant(UserDatabaseAccessor users, string status)
        {
            var user = await users.GetCurrentUser();
            await users.SetCurrentUser(new UserTable { Id = user.Id, Name = user.Name, Email = user.Email, StatusList = status });
        }

        private static Task<int> UserId() => App.Container.Resolve<IUserManager>().GetCurrntUserId();

        /// <summary>
        /// Runs app work off the main looper and waits for it.
        /// </summary>
        private static T Run<T>(Func<Task<T>> work) => Task.Run(work).Result;

        private static async Task<T> Shown<T>(RecordingView view)
        {
            for (int i = 0; i < 200; i++)
            {
                lock (view.Shown)
                {
                    var shown = view.Shown.OfType<T>().FirstOrDefault();
                    if (shown != null) return shown;
                }
                await Task.Delay(25);
            }
            throw new TimeoutException("no " + typeof(T).Name);
        }
    }

    /// <summary>
    /// The session player's manager as the mini-session start sees it: records each InitSessionAsync.
    /// </summary>
    public class RecordingSessionManager : DispatchProxy
    {
        public readonly List<object[]> Inits = new List<object[]>();

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.Name == nameof(ISessionManager.InitSessionAsync))
            {
                lock (Inits) Inits.Add(args);
            }
            var type = targetMethod.ReturnType;
            return type == typeof(Task) ? Task.CompletedTask : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
