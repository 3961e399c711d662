using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Ease.Model;
using Ease.Schedulemanager.Tasks;
using NNBridge;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.MVC;
using SynaptikonFramework.RemoteConfig;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Schedulemanager.Triggers;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;
using SynaptikonFramework.Xamarin.Utils;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// Scheduled tasks, bridge campaigns, feedback and purchases, in the app's container
    /// (GeneralContextModule) with the platform's view manager, screen, texts and configuration
    /// stood in for.
    /// </summary>
    [Collection("server")]
    public class ScheduledTasksTests
    {
        internal static IContainer Start(string databasePath, RecordingViews views, RecordingScreen screen)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new GeneralContextModule());
            builder.RegisterType<SynaptikonFramework.Database.Database>().WithParameter("databasePath", databasePath).SingleInstance().As<IDatabase>();
            builder.RegisterInstance(views).As<IViewManager<ViewEnumeration>>();
            builder.RegisterType<TestLanguage>().As<ILanguage, ILocaleManager>();
            builder.RegisterType<TestConfiguration>().As<IXamarinAppConfiguration, IAppConfiguration>();
            builder.RegisterInstance(new RemoteConfiguration(EaseRemotConfigurationDefaults.DefaultsIOS)).As<IRemoteConfiguration>();
            builder.RegisterType<LogTrackingManager>().SingleInstance().As<ITrackingManager, ITrackingManagerWithFacebook>();
            builder.Register(c => new TestAppState(c.Resolve<ILogger>()) { CurrentMediator = screen }).SingleInstance().As<IBaseAppState>();
            var container = builder.Build();

            var versions = container.Resolve<IDatabaseVersionManager>();
            foreach (var store in container.Resolve<Func<IDatabaseAccessor<IVersioned>[]>>()())
            {
                store.UpgradeIfNeeded(versions).Wait();
            }
            return container;
        }

        internal static string NewDatabase() => Path.Combine(Path.GetTempPath(), "ease-tasks-" + Guid.NewGuid().ToString("N") + ".db3");

        internal static Task<LoginResult> Register(IContainer app) =>
            app.Resolve<ILoginManager>().Register(Guid.NewGuid().ToString("N") + "@test.example", "Tess", "secret1");

        /// <summary>
        /// Adds a task the way EaseScheduledTasksManager.Init does.
        /// </summary>
        private static async Task<IScheduledTasksManager> Add(IContainer app, GenericScheduledTask task)
        {
            var manager = app.Resolve<IScheduledTasksManager>();
            await task.RecoverState();
            manager.AddTask(task);
            return manager;
        }

        [Fact]
        public async Task AfterSessionSurvey_ShownOncePerDay_AlsoAfterANewStart()
        {
            var database = NewDatabase();
            var views = new RecordingViews();
            var trigger = new GenericScheduleTaskTrigger(AfterSessionSurveyMessageTask.Trigger);
            using (var app = Start(database, views, new RecordingScreen()))
            {
                var task = app.Resolve<AfterSessionSurveyMessageTask.Factory>()(new GenericScheduleTaskTrigger(AfterSessionSurveyMessageTask.Trigger));
                var manager = await Add(app, task);
                await manager.SetTrigger(new GenericScheduleTaskTrigger("showRating"));
                Assert.Empty(views.Surveys);

                await manager.SetTrigger(trigger);
                await manager.SetTrigger(trigger);
                Assert.Equal(new[] { "1" }, views.Surveys);
            }
            using (var app = Start(database, views, new RecordingScreen()))
            {
                var task = app.Resolve<AfterSessionSurveyMessageTask.Factory>()(new GenericScheduleTaskTrigger(AfterSessionSurveyMessageTask.Trigger));
                await (await Add(app, task)).SetTrigger(trigger);
                Assert.Single(views.Surveys);
            }
        }

        [Fact]
        public async Task WelcomeMessage_ShownOncePerUser()
        {
            var screen = new RecordingScreen();
            var trigger = new GenericScheduleTaskTrigger("showWelcome");
            using (var app = Start(NewDatabase(), new RecordingViews(), screen))
            {
                await Register(app);
                var manager = await Add(app, app.Resolve<ShowWelcomeMessageTask.Factory>()(trigger));
                await manager.SetTrigger(trigger);
                await manager.SetTrigger(trigger);
                Assert.Single(screen.Shown.OfType<ShowWelcomePopupVO>());

                await Register(app);
                await manager.SetTrigger(trigger);
                Assert.Equal(2, screen.Shown.OfType<ShowWelcomePopupVO>().Count());
            }
        }

        [Fact]
        public async Task RatingPrompt_OncePerInterval_NotAfterTheUserRated()
        {
            var screen = new RecordingScreen();
            var trigger = new GenericScheduleTaskTrigger("showRating");
            using (var app = Start(NewDatabase(), new RecordingViews(), screen))
            {
                await Register(app);
                var manager = await Add(app, app.Resolve<EaseRatingTask.Factory>()(trigger));
                await manager.SetTrigger(trigger);
                await manager.SetTrigger(trigger);
                Assert.Single(screen.Shown.OfType<ShowRatingPopupVO>());

                await Register(app);
                await app.Resolve<IUserFeedbackHelper>().SendUserFeedback(RatingInputVO.Rating.Like, "");
                await manager.SetTrigger(trigger);
                Assert.Single(screen.Shown.OfType<ShowRatingPopupVO>());
            }
        }

        /// <summary>
        /// The server's campaigns: a message for everyone, shown once; a survey for free users whose
        /// account is two days old, so not for a new one.
        /// </summary>
        [Fact]
        public async Task BridgeCampaigns_MessageShownOnce_SurveyWaitsForAccountAge()
        {
            var views = new RecordingViews();
            using (var app = Start(NewDatabase(), views, new RecordingScreen()))
            {
                await Register(app);
                var bridge = app.Resolve<BridgeManager<ViewEnumeration>>();
                await bridge.UpdateCampaigns();
                var manager = app.Resolve<IScheduledTasksManager>();
                await manager.SetTrigger(new ViewChangedTrigger<ViewEnumeration>(ViewEnumeration.SessionOverview));
                await manager.SetTrigger(new ViewChangedTrigger<ViewEnumeration>(ViewEnumeration.Account));

                var jump = Assert.Single(views.Jumps);
                Assert.Equal(ViewEnumeration.GenericBridgeMessage, jump.Key);
                var message = new NNBridge.ValueObjects.GenericBridgeMessageVO(jump.Value);
                Assert.Equal("3", message.CampaignId);
                Assert.Equal("New: Sleep better", message.Title);
                Assert.True(message.Cancelable);
                Assert.Empty(views.Surveys);

                Assert.True(await bridge.SendSurveyAnswer("4", "answer_3", "answer_1"));
            }
        }

        internal class RecordingViews : IViewManager<ViewEnumeration>
        {
            public readonly List<string> Surveys = new List<string>();
            public readonly List<KeyValuePair<ViewEnumeration, Dictionary<string, string>>> Jumps = new List<KeyValuePair<ViewEnumeration, Dictionary<string, string>>>();

            public void JumpToView(ViewEnumeration view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null)
            {
                Jumps.Add(new KeyValuePair<ViewEnumeration, Dictionary<string, string>>(view, extraData));
            }

            public void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
            {
                Surveys.Add(campaignId);
            }
        }

        internal class RecordingScreen : IMediator
        {
            public readonly List<IViewValueObject> Shown = new List<IViewValueObject>();

            public void SetData(IViewValueObject data)
            {
            }

            public void UpdateView(IViewValueObject data)
            {
                Shown.Add(data);
            }
        }

        class TestAppState : BaseAppState
        {
            public TestAppState(ILogger logger) : base(logger, null)
            {
            }
        }

        class TestLanguage : ILanguage, ILocaleManager
        {
            public string GetString(string key) => key == "language_code" ? "en" : key;

            public string GetString(string key, Dictionary<string, string> values) => key;

            public string GetLanguage() => "en";

            public void SetLanguage(string languageCode) { }
        }

        class TestConfiguration : IXamarinAppConfiguration
        {
            public int AppVersion => 10031;

            public string Language => "en";

            public string PushNotificationToken => "";

            public void CheckVolume()
            {
            }
        }
    }
}
