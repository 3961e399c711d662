/*
 * Checks the app's database stores as the real app start creates them in an empty data folder.
 * OnFreshApp starts the app in a new folder, resolves five accessors into fields, runs the async
 * test body off the looper, blocks until it ends and then deletes the folder. The tests write
 * statistics and progress rows under a fixed user id and read back catalogue data, configured
 * lengths, session URLs and computed positions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Model;
using Ease.Model.Statistics;
using Ease.OnBoarding;
using Ease.Progress;
using Ease.Progress.Model;
using Ease.Training;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Database;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The versioned stores on a fresh database, as the app's start (on the phone) builds them.
    /// </summary>
    [Collection("server")]
    public class DataLayerTests
    {
        /// <summary>
        /// Every statistic and progress row in these tests uses this id.
        /// </summary>
        const int UserId = 7;

        IStatisticsAccessor _statistics;
        EaseAppConfigDatabaseAccessor _appConfig;
        TrainingDatabaseAccessor _training;
        SessionProgressDatabaseAccessor _progress;
        OnBoardingDatabaseAccessor _onBoarding;

        /// <summary>
        /// The fields are filled inside the app start, before the test body runs, so the body can
        /// use them directly.
        /// </summary>
        private void OnFreshApp(Func<Task> test)
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var c = App.Container;
                _statistics = c.Resolve<IStatisticsAccessor>();
                _appConfig = c.Resolve<EaseAppConfigDatabaseAccessor>();
                _training = c.Resolve<TrainingDatabaseAccessor>();
                _progress = c.Resolve<SessionProgressDatabaseAccessor>();
                _onBoarding = c.Resolve<OnBoardingDatabaseAccessor>();
                // GetAwaiter().GetResult() rethrows the body's own exception rather than an
                // AggregateException, so a failed assert shows as itself.
                Task.Run(test).GetAwaiter().GetResult();
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void FreshDatabase_HoldsCatalogueAndAppConfiguration() => OnFreshApp(async () =>
        {
            var trainings = await _training.GetTrainings();
            // The catalogue is exactly trainings 1, 2, 8, 9 and 10, in this order. Training 1 is
            // the first free one.
            Assert.Equal(new[] { 1, 2, 8, 9, 10 }, trainings.Select(t => t.Id));
            Assert.Equal(1, await _training.GetFirstFreeTrainingId());
            Assert.Equal(3, await _training.GetPositionSession(2, 3));

            // The default is medium, and the four named lengths map to 5, 10, 15 and 20 in order.
            // The default instruction level is 50.
            Assert.Equal(EaseAppConfigDatabaseAccessor.SessionLength.session_length_medium, await _appConfig.GetSessionDefaultLength());
            Assert.Equal(new[] { 5, 10, 15, 20 }, new[]
            {
                await _appConfig.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_short),
                await _appConfig.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_medium),
                await _appConfig.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_long),
                await _appConfig.GetSessionLength(EaseAppConfigDatabaseAccessor.SessionLength.session_length_longest),
            });
            Assert.Equal(50, await _appConfig.GetSessionDefaultInstructionLevel());

            // The audio file follows the user's length and guidance; mini sessions are fixed.
            await _statistics.ModifyStatistic(StatisticFactory.SessionLength(), new StatisticValueVO("session_length_long"), UserId);
            await _statistics.ModifyStatistic(StatisticFactory.SessionInstructionLevel(), new StatisticValueVO(80), UserId);
            // With length long (15) and level 80, the URL for training 1, session 2 carries 15 and
            // 100. The session of training 8 keeps 3 and 33 whatever the user chose.
            Assert.Equal("0040/sessions/1_2_15_100_en.mp3.zip", (await _training.GetSession(1, 2, UserId)).URL);
            Assert.Equal("0040/sessions/8_1_3_33_en.mp3.zip", (await _training.GetSession(8, 1, UserId)).URL);

            // A fresh database holds six onboarding tasks, with onboarding not in progress.
            Assert.Equal(6, (await _onBoarding.GetOnBoardingConfig()).Tasks.Length);
            Assert.False(await _onBoarding.IsOnBoardingInProgress());
        });

        [Fact]
        public void StoredProgress_GivesPositionsOfTheSessionOverview() => OnFreshApp(async () =>
        {
            // With no progress rows, both the current and the highest reached position are 1.
            var fresh = await _progress.GetTrainingDetailedInfo(UserId, 1, true);
            Assert.Equal(1, fresh.CurrentPosition);
            Assert.Equal(1, fresh.MaxReachedPosition);

            // Session 1 has an end after its start, so it counts as finished. Session 2 has end 0
            // and quit position 40, so it counts as cancelled. Both positions move to 2, and
            // session 3 stays locked.
            await _progress.InsertOrReplaceProgress(Row(1, 1000, 1300, 0));
            await _progress.InsertOrReplaceProgress(Row(2, 2000, 0, 40));
            var started = await _progress.GetTrainingDetailedInfo(UserId, 1, true);
            Assert.Equal(2, started.CurrentPosition);
            Assert.Equal(2, started.MaxReachedPosition);
            Assert.Equal(LevelState.Finished, started.Sessions[1].State);
            Assert.True(started.Sessions[2].Cancelled);
            Assert.Equal(LevelState.Locked, started.Sessions[3].State);

            // A later row for session 2, this time with an end, finishes it. Both positions move
            // to 3, but the training as a whole is not finished.
            await _progress.InsertOrReplaceProgress(Row(2, 3000, 3300, 0));
            var finished = await _progress.GetTrainingDetailedInfo(UserId, 1, true);
            Assert.Equal(3, finished.CurrentPosition);
            Assert.Equal(3, finished.MaxReachedPosition);
            Assert.False(finished.Finished);
        });

        [Fact]
        public void ServerProgress_ReplacesRowsByStartTimeAndIsNotPostedAgain() => OnFreshApp(async () =>
        {
            // A row written locally counts as unsynced, so exactly one row waits to be posted.
            await _progress.InsertOrReplaceProgress(Row(1, 1000, 1300, 0));
            var unsynced = (await _progress.GetSyncProgress(UserId)).Progresses;
            Assert.Single(unsynced);

            unsynced[0].ServerTimestamp = 5000;
            // Once saved with a server timestamp, the row is no longer returned for posting, yet
            // it still counts as finished in the overview.
            await _progress.SaveServerProgress(unsynced);
            Assert.Empty((await _progress.GetSyncProgress(UserId)).Progresses);
            Assert.Equal(LevelState.Finished, (await _progress.GetTrainingDetailedInfo(UserId, 1, true)).Sessions[1].State);
        });

        /// <summary>
        /// Builds a progress row for the fixed user with variant "default" and version 1. A
        /// finished row has an end timestamp; an end of 0 with a quit position marks a cancelled
        /// one.
        /// </summary>
        static SessionProgressTable Row(int sessionId, long start, long end, int quit)
        {
            return new SessionProgressTable(sessionId, 1)
            {
                UserId = UserId, StartTS = start, EndTS = end, QuitPosition = quit, Variant = "default", Version = 1
            };
        }
    }
}
