using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Ease.Interface;
using Ease.Mediator.Splash;
using Ease.Model;
using Ease.Model.Statistics;
using NNAuthentication.Auth.ValueObjects;
using NNBridge.ValueObjects;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.MVC.Auth;
using Xunit;

namespace Ease.Tests
{
    [Collection("server")]
    public class MediatorTests
    {
        [Fact]
        public void EveryComponentOfGeneralContextModuleResolves()
        {
            var registered = new ContainerBuilder();
            registered.RegisterModule(new GeneralContextModule());
            var services = registered.Build().ComponentRegistry.Registrations
                .SelectMany(r => r.Services).OfType<IServiceWithType>().Select(s => s.ServiceType)
                .Where(t => t.Assembly != typeof(ContainerBuilder).Assembly).Distinct().ToList();

            using (var app = new TestApp())
            {
                // What a screen or a task factory hands in when it resolves one.
                var runtime = new Parameter[]
                {
                    new TypedParameter(typeof(IMVCView), new RecordingView()),
                    new NamedParameter("showMiniSessions", false),
                    new NamedParameter("updateInterval", 60),
                    new NamedParameter("id", 1),
                    new TypedParameter(typeof(BridgeSurveyMessageAction<ViewEnumeration>), new BridgeSurveyMessageAction<ViewEnumeration> { CampaignId = "1", Default = new BridgeSurveyMessageDefaults<ViewEnumeration>() }),
                    new TypedParameter(typeof(GenericBridgeMessageAction<ViewEnumeration>), new GenericBridgeMessageAction<ViewEnumeration> { Default = new BridgeSurveyMessageDefaults<ViewEnumeration>() }),
                };
                var failures = new List<string>();
                foreach (var service in services)
                {
                    try
                    {
                        Assert.NotNull(app.Container.Resolve(service, runtime));
                    }
                    catch (Exception e)
                    {
                        failures.Add(service.Name + ": " + e.GetBaseException().Message);
                    }
                }
                Assert.True(failures.Count == 0, string.Join("\n", failures));
                Assert.Equal(13, app.Container.Resolve<Func<IDatabaseAccessor<IVersioned>[]>>()().Length);
            }
        }

        [Fact]
        public async Task LogoutActionOfTheAccountGoesToWelcomeWithClearedHistory()
        {
            using (var app = new TestApp())
            {
                await app.Container.Resolve<IEaseViewManager>().PerformAction(ViewEnumeration.Account, EaseViewActions.LoggedOut);

                var extras = await app.Views.WaitForJump(ViewEnumeration.Welcome);
                Assert.True(extras.ContainsKey("clearNavigationHistory"));
                Assert.Equal("welcome_loop.mp4", extras["videoFile"]);
            }
        }

        [Fact]
        public async Task RegisteringCreatesTheAccountRunsPostLoginAndOpensTheQuestionnaire()
        {
            using (var app = new TestApp())
            {
                await app.Container.Resolve<EaseAppInitializationManager>().InitializeApp();
                var email = "new-" + Guid.NewGuid().ToString("N") + "@example.org";

                app.Mediator<IAuthMediator>(new RecordingView()).SetData(new RegisterVO(email, "secret-1", "Ann"));

                var extras = await app.Views.WaitForJump(ViewEnumeration.OnBoardingQuestions);
                Assert.True(extras.ContainsKey("clearNavigationHistory"));
                var userId = await app.Container.Resolve<IUserManager>().GetCurrntUserId();
                Assert.True((await app.Container.Resolve<IStatisticsAccessor>().GetValueForStatistic(StatisticFactory.SessionLength(), userId)).Exists);
                Assert.True(app.Container.Resolve<EaseAppState>().IsInOnboarding);
                Assert.True((await app.Container.Resolve<ILoginManager>().Login(email, "secret-1")).Success);
            }
        }

        [Fact]
        public async Task AppStartReportsNotLoggedInOnAFreshDatabaseAndLoggedInAfterALogin()
        {
            using (var app = new TestApp())
            {
                var initializer = app.Container.Resolve<EaseAppInitializationManager>();
                var fresh = await initializer.InitializeApp();
                Assert.True(fresh.Success);
                Assert.False(fresh.LoggedIn);

                await app.Container.Resolve<ILoginManager>().Register("start-" + Guid.NewGuid().ToString("N") + "@example.org", "Bo", "secret-2");

                Assert.True((await initializer.InitializeApp()).LoggedIn);
            }
        }
    }
}
