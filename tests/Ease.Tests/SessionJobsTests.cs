/*
 * Drives whole session flows on a simulated phone against the in-process server. Each test builds
 * an account with NewAccount, runs its steps inside DeviceApp.WithApp on that data folder, and
 * deletes the folder at the end. NewAccount registers through the login manager and can seed
 * finished sessions of training 1, optionally posting them to the server. OpenOverview launches
 * the app and backs out of the screens on top of the overview, and PlayCurrentSession starts the
 * current session and waits past the animation into the player. Assertions read the screen
 * description, views found by id, the local progress database and the server's records through
 * Server. RecordTriggers adds a TriggerRecorder to the scheduled tasks manager so that tests can
 * check which named triggers fired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Droid.Views.Checkout;
using Ease.Droid.Views.Sessions;
using Ease.Droid.Views.Video;
using Ease.Helper;
using Ease.Mediator.Session;
using Ease.Mediator.Session.ValueObjects;
using Ease.Mediator.Splash;
using Ease.Model.FileManager;
using Ease.Model.Statistics;
using Ease.Progress;
using Ease.Progress.Model;
using Ease.Training;
using Newtonsoft.Json.Linq;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Util;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The session jobs on the phone against the server: the overview, starting a session (download, unzip,
    /// player), the player's controls, completion and what follows it, the media notification, and progress
    /// loaded from the server. A new account is free, starts at session 1 of training 1 and gets 10-minute sessions.
    /// </summary>
    [Collection("server")]
    public class SessionJobsTests
    {
        /// <summary>
        /// Used both to register accounts in NewAccount and to log in again in the server-progress
        /// test.
        /// </summary>
        private const string Password = "secret1";

        /// <summary>
        /// The virtual time between the prepared session and the player (the balloon animation).
        /// </summary>
        private const int Animation = 2000;

        /// <summary>
        /// 10 * 60 * 1000 = 600000 ms of virtual time; passing it to AndroidHost.Wait plays a
        /// session to its end.
        /// </summary>
        private const int SessionMs = 10 * 60 * 1000;

        [Fact]
        public void Overview_ShowsTheTraining_StoresTheBalloonColour_BannerOpensCheckout()
        {
            var dataDir = NewAccount();
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("courseTitle TextView \"Basics\"", screen);
                Assert.Contains("backgroundAnimation TextView \"training_1/Map01_s", screen);
                Assert.Contains("totalSessions TextView \"1/5\"", screen);
                Assert.Contains("[0] TextView \"Arriving (Current)\"", screen);
                Assert.Contains("info_banner Button \"Premium now 50% off", screen);

                // Tapping balloon holder 3 must check it and store the colour as a user statistic.
                AndroidHost.Tap("balloon_holder", 3);
                Assert.Contains("[3] CheckBox on", AndroidHost.DescribeScreen());
                // The server keys a statistic by type, group and index.
                var stat = StatisticFactory.BalloonColour();
                // Packs the statistic's three parts into one key; type 1, group 2, index 3 would
                // give 10000 + 200 + 3 = 10203.
                var balloon = stat.StatType * 10000 + stat.Group * 100 + stat.Index;
                // The server's statistics are polled until a row with this key holds the value 3.
                Assert.True(DeviceApp.WaitFor(() => Server(AvailableServices.UserStatistics)["stats"].Any(s => (int)s["type"] == balloon && (int)s["intValue"] == 3)));

                AndroidHost.Tap("info_banner");
                Assert.IsType<CheckoutActivity>(AndroidHost.CurrentActivity);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void StartSession_FailsOffline_ThenDownloadsUnzipsAndPlays_ADownloadedSessionStartsWithoutDownload()
        {
            var dataDir = NewAccount();
            // The working server address is kept so that the finally block can restore it whatever
            // the offline phase asserts.
            var server = Environment.GetEnvironmentVariable("EASE_SERVER");
            // Points the app at a port nothing listens on, so its requests fail as they would with
            // no connection.
            Environment.SetEnvironmentVariable("EASE_SERVER", "http://127.0.0.1:" + DeviceApp.ClosedPort() + "/");
            try
            {
                DeviceApp.WithApp(dataDir, () =>
                {
                    OpenOverview();
                    // The failed start leaves the session free for the next try.
                    for (int i = 0; i < 2; i++)
                    {
                        AndroidHost.Tap("playButton");
                        Assert.Contains("popupMessageContent TextView \"No internet connection.", AndroidHost.DescribeScreen());
                    }
                });
            }
            finally
            {
                // Restored before the next phase, so the second app run talks to the real server
                // again.
                Environment.SetEnvironmentVariable("EASE_SERVER", server);
            }

            DeviceApp.WithApp(dataDir, () =>
            {
                // Session 1 is fetched when the overview loads; once it is finished, session 2 is not yet there.
                OpenOverview();
                // Plays session 1 to its end in virtual time; Back then leaves the player.
                PlayCurrentSession();
                AndroidHost.Wait(SessionMs);
                AndroidHost.Back();
                // The rating prompt comes over the overview after the first session; back closes it.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("app_rating_social_title")));
                AndroidHost.Back();

                // Session 2 is not on disk yet, so the download bar appears and must reach
                // 100/100.
                AndroidHost.Tap("playButton");
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("downloadProgressBar ProgressBar 100/100")));
                // Exactly one archive matching the pattern must exist under the audio media
                // folder; Single throws otherwise.
                var zip = Directory.GetFiles(Path.Combine(dataDir, "files", "media", "audio"), "1_2_*.mp3.zip", SearchOption.AllDirectories).Single();
                Assert.True(DeviceApp.WaitFor(() => Sessions.SessionState == SessionState.Playing));
                // The unpacked file sits next to the archive, with the same name minus .zip.
                Assert.True(File.Exists(zip.Replace(".zip", "")));
                AndroidHost.Wait(Animation);
                Assert.Contains("message TextView \"Playing\"", AndroidHost.DescribeScreen());

                AndroidHost.Tap("closeButton");
                // The archive's write time before the second start; if it is unchanged afterwards,
                // the archive was not downloaded again.
                var written = File.GetLastWriteTimeUtc(zip);
                AndroidHost.Tap("playButton");
                // No download bar on the second start, because the session plays from the files
                // already on disk.
                Assert.DoesNotContain("downloadProgressBar", AndroidHost.DescribeScreen());
                PlayCurrentSession();
                Assert.Equal(written, File.GetLastWriteTimeUtc(zip));

                // A broken archive leaves nothing unpacked behind, so the next one is unpacked whole.
                var files = App.Container.Resolve<IFileManager>();
                var unzipper = App.Container.Resolve<IUnzipper>();
                // Unzip takes the archive's path relative to the file manager's audio directory.
                var url = Path.GetRelativePath(files.AudioFileDirectory(), zip);
                var archive = File.ReadAllBytes(zip);
                // The unpacked size is kept to compare with the result of the second unzip.
                var length = new FileInfo(zip.Replace(".zip", "")).Length;
                File.Delete(zip.Replace(".zip", ""));
                // Rewrites the archive with only its first half, which makes it a truncated zip.
                File.WriteAllBytes(zip, archive.Take(archive.Length / 2).ToArray());
                // Unzip on the truncated archive must return an empty string; it runs on the
                // thread pool and the test waits on Result.
                Assert.Equal("", Task.Run(() => unzipper.Unzip(url)).Result);
                File.WriteAllBytes(zip, archive);
                // After the full archive is restored, the file at the returned path must have the
                // length recorded before the deletion.
                Assert.Equal(length, new FileInfo(Task.Run(() => unzipper.Unzip(url)).Result).Length);

                // Two sessions asked for while the signed link is still being fetched both arrive.
                files.Reset();
                // Both requests start before either is awaited, so the second begins while the
                // first is still in progress.
                var asked = new[] { files.CheckAndDownloadFilesForSession(1, 3), files.CheckAndDownloadFilesForSession(1, 4) };
                // Each status's Result blocks until that request completes, and then the file it
                // names must appear.
                Assert.All(asked, status => Assert.True(DeviceApp.WaitFor(() => File.Exists(files.GetAudioFilePath(status.Result.DownloadedFileName)))));
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void AFinishedSessionPlayedAgainAndQuit_LeavesTheNextOneCurrent()
        {
            // One seeded finished session makes session 2 current at the start.
            var dataDir = NewAccount(finishedSessions: 1);
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                // Opens the second navigation tab, then the first training, then the first session
                // in its list.
                AndroidHost.Tap("navigation", 1);
                AndroidHost.Tap("trainings_recycler_view", 0);
                AndroidHost.Tap("recycler_view", 0);
                // The rating prompt appears and is closed with Back before the session is played.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("app_rating_social_title")));
                AndroidHost.Back();
                PlayCurrentSession();
                AndroidHost.Tap("closeButton");
                // Replaying and quitting must not change which session is current: session 1 must
                // still be finished, directly above session 2 as current.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("[0] TextView \"Arriving (Finished)\"\n  [1] TextView \"Breathing calmly (Current)\"")));
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void Player_ControlsChangeItsState_QuittingWithin30SecondsRecordsACancelledSession_AndTheSurveyFires()
        {
            var dataDir = NewAccount();
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                // Registered before playing so that triggers fired by the quit are caught.
                var triggers = RecordTriggers();
                PlayCurrentSession();

                AndroidHost.Tap("playButton");
                var paused = AndroidHost.DescribeScreen();
                Assert.Contains("message TextView \"Paused\"", paused);
                // Three seconds of virtual time while paused must leave the screen unchanged,
                // including the played time.
                AndroidHost.Wait(3000);
                Assert.Equal(paused, AndroidHost.DescribeScreen());
                AndroidHost.Tap("playButton");
                Assert.Contains("message TextView \"Playing\"", AndroidHost.DescribeScreen());

                AndroidHost.Wait(2000);
                // The shown time is polled until it reaches two seconds.
                Assert.True(DeviceApp.WaitFor(() => Seconds() >= 2));

                // The position shown just before quitting bounds the recorded quit position, which
                // must lie within one second after it.
                var position = Seconds();
                AndroidHost.Tap("closeButton");
                Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                // Read from the local progress database for training 1.
                var session = Progress(1).Sessions[1];
                Assert.True(session.Cancelled);
                Assert.InRange(session.QuitPosition, position, position + 1);
                // This early quit must fire the full survey trigger and not the short one.
                Assert.True(DeviceApp.WaitFor(() => Fired(triggers, "showSurveyAfterSession")));
                Assert.False(Fired(triggers, "showShortSurveyAfterSession"));
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void Completion_StoresAndPostsTheSession_ShowsItSaved_NextIsCurrent_AndTheRatingFires()
        {
            var dataDir = NewAccount();
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                var triggers = RecordTriggers();
                PlayCurrentSession();

                // A full session length of virtual time plays the session out, and the player then
                // shows Saved.
                AndroidHost.Wait(SessionMs);
                Assert.True(DeviceApp.WaitFor(() => Text("message") == "Saved"));
                // The server's progress list is polled until session 1 has an end time above zero,
                // which shows that the completion was posted.
                Assert.True(DeviceApp.WaitFor(() => Server(AvailableServices.SessionProgressV1Service)["progress"].Any(p => (int)p["sessionId"] == 1 && (long)p["endTime"] > 0)));

                AndroidHost.Back();
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("[0] TextView \"Arriving (Finished)\"", screen);
                Assert.Contains("[1] TextView \"Breathing calmly (Current)\"", screen);
                // A completed session fires the rating trigger, while the after-session survey
                // must stay unfired.
                Assert.True(DeviceApp.WaitFor(() => Fired(triggers, "showRating")));
                Assert.False(Fired(triggers, "showSurveyAfterSession"));
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void FollowUpVideo_OpensAfterSessionsThreeAndFiveOfTrainingOne_OnlyOnce()
        {
            // Two seeded finished sessions make the third one current.
            var dataDir = NewAccount(finishedSessions: 2);
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                Assert.Contains("[2] TextView \"Letting go (Current)\"", AndroidHost.DescribeScreen());
                // After session 4 (no video) the rating prompt comes over the overview; back closes it.
                foreach (var (video, rating) in new[] { ("autopilot.mp4", false), (null, true), ("ease_wirkung.mp4", false), (null, false) })
                {
                    // A progress row is keyed by its start second, and the host's wait moves only the app's clock.
                    Thread.Sleep(1000 - DateTime.UtcNow.Millisecond);
                    // For example, at 12:00:00.300 the sleep lasts 700 ms, so the next session
                    // starts in a new second.
                    PlayCurrentSession();
                    AndroidHost.Wait(SessionMs);
                    Assert.True(DeviceApp.WaitFor(() => Text("message") == "Saved"));
                    AndroidHost.Back();
                    if (video != null)
                    {
                        Assert.IsType<OnBoardingVideoActivity>(AndroidHost.CurrentActivity);
                        // The video activity receives the file name in its videoFile extra.
                        Assert.Equal(video, AndroidHost.CurrentActivity.Intent.GetStringExtra("videoFile"));
                        AndroidHost.Back();
                    }
                    else if (rating)
                    {
                        Assert.True(DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains("app_rating_social_title")));
                        AndroidHost.Back();
                    }
                    // Every pass must end back on the tab bar before the next session is played.
                    Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
                }

                // All five played out: the course's card and its detail count five of five.
                AndroidHost.Tap("navigation", 1);
                Assert.Contains("progress ProgressBar 5/5", AndroidHost.DescribeScreen());
                // The training's detail screen must show the same count.
                AndroidHost.Tap("trainings_recycler_view", 0);
                Assert.Contains("progress ProgressBar 5/5", AndroidHost.DescribeScreen());
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void MediaNotification_PausesResumesAndMovesTheSession_DismissingItStopsTheSession()
        {
            var dataDir = NewAccount();
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                PlayCurrentSession();

                // Playing a session must post exactly one media notification, whose text is the
                // session name.
                var notification = AndroidHost.Notifications.Single().Notification;
                Assert.Equal("Arriving", notification.Text);
                // The first action is the play/pause toggle, so its title changes after each tap.
                Assert.Equal(new[] { "Pause", "Previous", "Next" }, notification.Actions.Select(a => a.Title));
                AndroidHost.TapNotification(0, "Pause");
                Assert.Equal("Paused", Text("message"));
                // After pausing, the first action reads Play.
                Assert.Equal("Play", AndroidHost.Notifications.Single().Notification.Actions[0].Title);
                AndroidHost.TapNotification(0, "Play");
                Assert.Equal("Playing", Text("message"));

                var position = Seconds();
                AndroidHost.TapNotification(0, "Next");
                // Next jumps at least ten seconds ahead, and playback continues.
                Assert.True(DeviceApp.WaitFor(() => Seconds() >= position + 10));
                Assert.Equal("Playing", Text("message"));
                AndroidHost.TapNotification(0, "Previous");
                // Previous brings the position back to less than five seconds past the noted
                // point.
                Assert.True(DeviceApp.WaitFor(() => Seconds() < position + 5));

                // Dismissing the notification stops the session right away; the Saved message
                // follows later, and no notification may remain.
                AndroidHost.DismissNotification(0);
                Assert.Equal(SessionState.Stopped, Sessions.SessionState);
                Assert.True(DeviceApp.WaitFor(() => Text("message") == "Saved"));
                Assert.Empty(AndroidHost.Notifications);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void ProgressFromTheServer_LoggingInOnAFreshDataFolderShowsIt()
        {
            string email = null;
            // The first account posts its one finished session, and its email comes back through
            // the callback for the later login.
            var first = NewAccount(finishedSessions: 1, post: true, registered: e => email = e);
            // A second, empty data folder, with nothing stored locally.
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // Logs in directly through the login manager rather than through the form.
                Assert.True(Task.Run(() => App.Container.Resolve<ILoginManager>().Login(email, Password)).Result.Success);
            });

            // A new app run on the same folder must show session 1 as finished, which can only
            // have come from the server.
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("[0] TextView \"Arriving (Finished)\"", screen);
                Assert.Contains("[1] TextView \"Breathing calmly (Current)\"", screen);
            });
            // Both folders are removed: the one for the seeding account and the fresh one.
            DeviceApp.Delete(first);
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void ASessionQuitAfter30Seconds_FiresTheShortSurvey()
        {
            var dataDir = NewAccount();
            DeviceApp.WithApp(dataDir, () =>
            {
                OpenOverview();
                var triggers = RecordTriggers();
                PlayCurrentSession();

                // Tapping the seek bar container moves playback ahead; the shown time is polled
                // until it passes one minute while still playing.
                AndroidHost.Tap("seekBarContainer", 1);
                Assert.True(DeviceApp.WaitFor(() => Seconds() >= 60));
                Assert.Equal("Playing", Text("message"));
                AndroidHost.Tap("closeButton");
                // The recorded quit position must be at least 60 seconds, and then the short
                // survey fires instead of the full one.
                Assert.True(Progress(1).Sessions[1].QuitPosition >= 60);
                Assert.True(DeviceApp.WaitFor(() => Fired(triggers, "showShortSurveyAfterSession")));
                Assert.False(Fired(triggers, "showSurveyAfterSession"));
            });
            DeviceApp.Delete(dataDir);
        }

        /// <summary>
        /// A data folder with a new account signed in; its first sessions of training 1 finished (and posted).
        /// </summary>
        private static string NewAccount(int finishedSessions = 0, bool post = false, Action<string> registered = null)
        {
            var dataDir = DeviceApp.NewDataDir();
            // A unique email for each call, so the shared server never sees the same address
            // twice.
            var email = "session-" + Guid.NewGuid().ToString("N") + "@example.com";
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // Registration and seeding are async, so they run on the thread pool and are
                // waited on inside the app run.
                Task.Run(async () =>
                {
                    Assert.True((await App.Container.Resolve<ILoginManager>().Register(email, "Dev", Password)).Success);
                    var progress = App.Container.Resolve<ISessionProgressManager>();
                    // Seeding starts 1000 before now: session n starts at start + 100n and ends 10
                    // later, so session 2, for example, runs from start + 200 to start + 210.
                    var start = TimestampUtil.NowUnixTimestamp() - 1000;
                    for (int session = 1; session <= finishedSessions; session++)
                    {
                        await progress.SaveOrUpdateSessionProgress(new SessionProgressTable(session, 1) { StartTS = start + session * 100, EndTS = start + session * 100 + 10 });
                    }
                    if (post)
                    {
                        // The seeded rows reach the server only when post is set, which the
                        // fresh-folder test relies on.
                        await progress.PostUserProgressToTheServer();
                    }
                }).Wait();
            });
            // The email is reported after the app run so the caller can log in with it later.
            registered?.Invoke(email);
            return dataDir;
        }

        /// <summary>
        /// Starts the app and goes back from what the first load of a free user shows on top of the overview.
        /// </summary>
        private static void OpenOverview()
        {
            AndroidHost.Launch();
            // Backs out at most three times and stops as soon as the tab bar is current; the
            // assertion fails if three times are not enough.
            for (int i = 0; i < 3 && !(AndroidHost.CurrentActivity is EaseTabbarActivity); i++)
            {
                AndroidHost.Back();
            }
            Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
        }

        private static void PlayCurrentSession()
        {
            AndroidHost.Tap("playButton");
            // The playing state is polled, and the animation wait then brings up the player.
            Assert.True(DeviceApp.WaitFor(() => Sessions.SessionState == SessionState.Playing));
            AndroidHost.Wait(Animation);
            Assert.IsType<SessionDetailActivity>(AndroidHost.CurrentActivity);
        }

        /// <summary>
        /// Resolved from the app's container at each use.
        /// </summary>
        private static ISessionManager Sessions => App.Container.Resolve<ISessionManager>();

        /// <summary>
        /// Casts the found view to TextView, so an id that belongs to another kind of view throws.
        /// </summary>
        private static string Text(string id) => ((Android.Widget.TextView)DeviceApp.FindView(id)).Text;

        /// <summary>
        /// The whole seconds the player shows as played ("m:ss / m:ss").
        /// </summary>
        private static int Seconds()
        {
            // For example, "1:05 / 10:00" splits at the space to "1:05", then at the colon to 1
            // and 05, which gives 65.
            var played = Text("progressText").Split(' ')[0].Split(':');
            return int.Parse(played[0]) * 60 + int.Parse(played[1]);
        }

        /// <summary>
        /// Blocks on the detailed progress of one training for the current user, read from the
        /// local database.
        /// </summary>
        private static TrainingDetailedProgressVO Progress(int trainingId) => Task.Run(async () =>
            await App.Container.Resolve<SessionProgressDatabaseAccessor>().GetTrainingDetailedInfo(await App.Container.Resolve<IUserManager>().GetCurrntUserId(), trainingId, false)).Result;

        /// <summary>
        /// What the server keeps of this service for the signed-in user.
        /// </summary>
        private static JObject Server(AvailableServices service) => Task.Run(async () =>
        {
            var userId = await App.Container.Resolve<IUserManager>().GetCurrntUserId();
            // Asks the service for the current user's data, passing the user id as the userId
            // parameter.
            var answer = await App.Container.Resolve<IRestAPIManager>().Get(service, new Dictionary<string, string> { { "userId", userId.ToString() } });
            return JObject.Parse(await answer.Content.ReadAsStringAsync());
        }).Result;

        private static List<string> RecordTriggers()
        {
            var recorder = new TriggerRecorder();
            // The returned list is the recorder's own, so the test sees each trigger it records
            // from this point on.
            App.Container.Resolve<IScheduledTasksManager>().AddTask(recorder);
            return recorder.Fired;
        }

        private static bool Fired(List<string> triggers, string name)
        {
            // Locks the same list the recorder locks, so a read never overlaps an add.
            lock (triggers)
            {
                return triggers.Contains(name);
            }
        }

        /// <summary>
        /// A scheduled task that only notes each trigger set.
        /// </summary>
        private class TriggerRecorder : GenericScheduledTask
        {
            public readonly List<string> Fired = new List<string>();

            /// <summary>
            /// Every base argument is null or zero except the persistent mode.
            /// </summary>
            public TriggerRecorder() : base(null, null, null, ScheduledTaskMode.Persistent, 0, 0, null)
            {
            }

            public override Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
            {
                lock (Fired)
                {
                    // Each trigger is noted by its string form, which the tests compare with names
                    // such as showRating.
                    Fired.Add(value.ToString());
                }
                // Always answers false, so the recorder only notes each trigger.
                return Task.FromResult(false);
            }
        }
    }
}
