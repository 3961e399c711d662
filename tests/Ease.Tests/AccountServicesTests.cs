using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Ease.Model;
using Ease.Model.Statistics;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.User;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// Sign-in, the stored login and the statistics sync against the server stand-in, in the app's
    /// container.
    /// </summary>
    [Collection("server")]
    public class AccountServicesTests
    {
        private static IContainer Start(string databasePath)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new GeneralContextModule());
            builder.RegisterType<SynaptikonFramework.Database.Database>().WithParameter("databasePath", databasePath).SingleInstance().As<IDatabase>();
            var container = builder.Build();
            var versions = container.Resolve<IDatabaseVersionManager>();
            foreach (var store in new IDatabaseAccessor<IVersioned>[] { container.Resolve<IAuthStorage>(), container.Resolve<UserDatabaseAccessor>(),
                container.Resolve<IStatisticsAccessor>(), container.Resolve<ILoggerStorage>() })
            {
                store.UpgradeIfNeeded(versions).Wait();
            }
            return container;
        }

        private static string NewDatabase() => Path.Combine(Path.GetTempPath(), "ease-accounts-" + Guid.NewGuid().ToString("N") + ".db3");

        private static string NewEmail() => Guid.NewGuid().ToString("N") + "@test.example";

        [Fact]
        public async Task RegisterThenLogin_WrongPasswordIsRefused()
        {
            var email = NewEmail();
            using (var app = Start(NewDatabase()))
            {
                var login = app.Resolve<ILoginManager>();

                var registered = await login.Register(email, "Tess", "secret1");
                Assert.True(registered.Success);
                await login.Logout();
                Assert.Equal(-1, await app.Resolve<IUserManager>().GetCurrntUserId());

                var loggedIn = await login.Login(email, "secret1");
                Assert.True(loggedIn.Success);
                Assert.Equal(registered.User.Id, await app.Resolve<IUserManager>().GetCurrntUserId());

                var refused = await login.Login(email, "wrong");
                Assert.False(refused.Success);
                Assert.Equal(LoginError.WrongCredentials, refused.Error);
                Assert.Equal(LoginError.UserExists, (await login.Register(email, "Tess", "secret1")).Error);
            }
        }

        [Fact]
        public async Task StoredLogin_IsFoundByANewStart()
        {
            var database = NewDatabase();
            int userId;
            using (var app = Start(database))
            {
                userId = (await app.Resolve<ILoginManager>().Register(NewEmail(), "Tess", "secret1")).User.Id;
            }
            using (var app = Start(database))
            {
                Assert.Equal(userId, await app.Resolve<IUserManager>().GetCurrntUserId());
                var stored = await app.Resolve<ILoginManager>().LoginWithStoredCredentials();
                Assert.True(stored.Success);
                Assert.False(stored.Offline);
                Assert.Equal("Tess", (await app.Resolve<IUserManager>().GetCurrentUserData()).Name);
            }
        }

        [Fact]
        public async Task Statistics_SyncedToTheServer_AreReadBackOnAnotherDevice()
        {
            var email = NewEmail();
            int userId;
            using (var app = Start(NewDatabase()))
            {
                userId = (await app.Resolve<ILoginManager>().Register(email, "Tess", "secret1")).User.Id;
                await app.Resolve<IStatisticsAccessor>().ModifyStatistic(StatisticFactory.SessionLength(), new StatisticValueVO("session_length_long"), userId);
                await app.Resolve<StatisticSyncManager>().SyncUserStats(userId, true);
            }
            using (var app = Start(NewDatabase()))
            {
                await app.Resolve<ILoginManager>().Login(email, "secret1");
                var sync = app.Resolve<StatisticSyncManager>();
                await sync.SyncUserStats(userId, true);
                await sync.SetupInitalData(new Dictionary<Statistic, StatisticValueVO>
                {
                    { StatisticFactory.SessionLength(), new StatisticValueVO("session_length_short") },
                    { StatisticFactory.SessionInstructionLevel(), new StatisticValueVO(50) }
                });

                var statistics = app.Resolve<IStatisticsAccessor>();
                Assert.Equal("session_length_long", (await statistics.GetValueForStatistic(StatisticFactory.SessionLength(), userId)).TextValue);
                Assert.Equal(50, (await statistics.GetValueForStatistic(StatisticFactory.SessionInstructionLevel(), userId)).IntValue);
            }
        }
    }
}
