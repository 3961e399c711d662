using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Ease.Helper;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Training;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.RemoteConfig;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Utils;

namespace Ease.Tests
{
    /// <summary>
    /// The app's container as App builds it: GeneralContextModule plus the platform registrations, the
    /// platform pieces (screens, navigation, UI thread, texts, configuration, alarms, credentials, audio,
    /// unzipping, files) replaced by doubles, and the database in a temp file.
    /// </summary>
    public class TestApp : IDisposable
    {
        public readonly RecordingViewManager Views = new RecordingViewManager();
        public readonly IContainer Container;
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), "ease-test-" + Guid.NewGuid() + ".db3");

        public TestApp()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new GeneralContextModule());
            builder.RegisterType<SynaptikonFramework.Database.Database>().WithParameter("databasePath", _databasePath).SingleInstance().As<IDatabase>();
            builder.RegisterType<LogTrackingManager>().SingleInstance().As<ITrackingManager, ITrackingManagerWithFacebook>();
            builder.RegisterInstance(new RemoteConfiguration(EaseRemotConfigurationDefaults.DefaultsIOS)).As<IRemoteConfiguration>();
            builder.RegisterInstance(Views).As<IViewManager<ViewEnumeration>>();
            builder.RegisterType<InlineDispatcher>().As<IUIThreadDispatcher>();
            builder.RegisterType<TestPlatform>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<NoAlarms>().SingleInstance().As<BaseAlarmManager>();
            builder.RegisterType<NoMedia>().SingleInstance().AsImplementedInterfaces();
            Container = builder.Build();
        }

        /// <summary>
        /// Resolves a screen's mediator with a recording view.
        /// </summary>
        public T Mediator<T>(RecordingView view)
        {
            return Container.Resolve<T>(new TypedParameter(typeof(IMVCView), view));
        }

        public void Dispose()
        {
            // The connection stays open: background work of the app may still use it.
            Container.Dispose();
            File.Delete(_databasePath);
        }
    }

    public class RecordingView : IMVCView
    {
        public readonly List<IViewValueObject> Shown = new List<IViewValueObject>();

        public void UpdateView(IViewValueObject data)
        {
            lock (Shown) Shown.Add(data);
        }
    }

    /// <summary>
    /// The platform view manager: records each jump; WaitForJump waits for a jump to the view.
    /// </summary>
    public class RecordingViewManager : IViewManager<ViewEnumeration>
    {
        public readonly List<(ViewEnumeration View, ViewMangerTansition Transition, Dictionary<string, string> Extras)> Jumps = new List<(ViewEnumeration, ViewMangerTansition, Dictionary<string, string>)>();

        public void JumpToView(ViewEnumeration view, ViewMangerTansition transition = ViewMangerTansition.NoTransition, Dictionary<string, string> extraData = null)
        {
            lock (Jumps) Jumps.Add((view, transition, extraData ?? new Dictionary<string, string>()));
        }

        public void ShowBridgeSurvey(string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
        {
        }

        public async Task<Dictionary<string, string>> WaitForJump(ViewEnumeration view)
        {
            for (var i = 0; i < 600; i++)
            {
                lock (Jumps)
                {
                    var jump = Jumps.Find(j => j.View == view);
                    if (jump.Extras != null) return jump.Extras;
                }
                await Task.Delay(50);
            }
            throw new TimeoutException("no jump to " + view + "; jumps: " + string.Join(", ", Jumps.ConvertAll(j => j.View)));
        }
    }

    class InlineDispatcher : IUIThreadDispatcher
    {
        public void Invoke(Action action) => action();
    }

    /// <summary>
    /// Texts are their keys; the app is version 10031 in German; credentials are kept in memory.
    /// </summary>
    class TestPlatform : ILanguage, ILocaleManager, IXamarinAppConfiguration, ICrossDevicePasswordManager
    {
        private string[] _credentials;

        public string GetString(string key) => key;
        public string GetString(string key, Dictionary<string, string> values) => key;
        public string GetLanguage() => "de";
        public void SetLanguage(string languageCode) { }
        public int AppVersion => 10031;
        public string Language => "de";
        public string PushNotificationToken => "push-token";
        public void CheckVolume() { }
        public Task StoreCredentials(string email, string password) { _credentials = new[] { email, password }; return Task.CompletedTask; }
        public Task<string[]> GetCredentials() => Task.FromResult(_credentials);
    }

    class NoAlarms : BaseAlarmManager
    {
        public NoAlarms(IUserManager userManager, IStatisticsAccessor statisticsAccessor, EaseAppConfigDatabaseAccessor configDatabaseAccessor, IGenericDataAccessor genericDataAccessor)
            : base(userManager, statisticsAccessor, configDatabaseAccessor, genericDataAccessor) { }
        public override void SetAlarm(int hour, int minute, NotificationType notificationType, bool removeOthersWithSameType = true, bool repeating = true) { }
        public override Task CancelAlarm(NotificationType notificationType) => Task.CompletedTask;
        public override Task RemoveAllAlarms() => Task.CompletedTask;
    }

    /// <summary>
    /// Audio, unzipping and files: every session counts as downloaded; nothing plays.
    /// </summary>
    class NoMedia : IAudioPlayer, IUnzipper, IFileManager
    {
        public event EventHandler<string> Complete;
        public event EventHandler DownloadSingleFileCompleted;
        public event EventHandler DownloadProgressEvent;
        public bool Play() => true;
        public void Continue(double timeDifference, bool justContinue = false) { }
        public void Pause() { }
        public void Stop(bool fullStop = true) { }
        public Task PrepareSession(string soundId) => Task.CompletedTask;
        public double CurrentPosition() => 0;
        public double Duration() => 0;
        public void SetMediaPlayerInfo(bool isPlaying, string artWorkLocation, string albumTitle, int duration, int elapsed = 0) { }
        public void SetMediaPlayerInfo(bool isPlaying) { }
        public void Dispose() { }
        public Task<string> Unzip(string zipFilePath) => Task.FromResult(zipFilePath);
        public void Remove(string zipFilePath) { }
        public void CleanUpAndUnzipFile(string soundFile) { }
        public void RemoveAllMP3(string directory = "") { }
        public string GetAudioFilePath(string fileName) => fileName;
        public string AudioFileDirectory() => Path.GetTempPath();
        public void CheckAndDownloadFilesForNewUser() { }
        public void CheckAndDownloadNextSessionForTraining(int trainingId) { }
        public Task<SessionDownloadStatusVO> CheckAndDownloadFilesForSession(int trainingId, int sessionId, int variation = -1)
            => Task.FromResult(new SessionDownloadStatusVO(true, DownloadState.Completed, "", 0, sessionId));
        public void Reset() { }
    }
}
