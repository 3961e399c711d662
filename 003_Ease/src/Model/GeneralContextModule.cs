/*
 * Registers the app's mediators, database accessors, managers, scheduled tasks and factory
 * delegates with an Autofac container. Load runs when the module is added to a ContainerBuilder
 * and mostly just records registrations; the StatisticFactory call is the exception, and its
 * result is fixed at that moment. Most accessors and managers are SingleInstance, so every service
 * a registration is exposed under shares one object. Mediators and tasks without SingleInstance
 * are built new on each resolve. Several components receive the assembly captured in the
 * constructor together with a resource path string, and the Func registrations let consumers
 * resolve services lazily through a captured IComponentContext.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Autofac;
using SynaptikonFramework.MVC;
using SynaptikonFramework.MVC.Auth;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Util;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Database;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Database.Statistics;
using SynaptikonFramework.User;
using SynaptikonFramework.Util;
using SynaptikonFramework.Configuration;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.MVC;
using SynaptikonFramework.Xamarin.MVC.Model;
using SynaptikonFramework.Xamarin.MVC.Mediator.Account;
using SynaptikonFramework.Xamarin.MVC.Mediator.AccountRecovery;
using SynaptikonFramework.Xamarin.MVC.Mediator.Article;
using SynaptikonFramework.Xamarin.MVC.Mediator.Language;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Xamarin.Database.Attribution;
using SynaptikonFramework.Xamarin.Database.Schedulemanager;
using SynaptikonFramework.Xamarin.Feedback;
using NNInAppPurchase;
using NNInAppPurchase.Database;
using NNRestApiCommunication;
using NNAuthentication;
using NNBridge;
using NNBridge.Database;
using NNBridge.GenericMessage.Mediator;
using NNBridge.Tasks;
using NNDebugLog;
using Ease.Interface;
using Ease.Training;
using Ease.Progress;
using Ease.Progress.Model;
using Ease.Model.Statistics;
using Ease.Model.Inventory;
using Ease.Model.Rhutine;
using Ease.OnBoarding;
using Ease.Helper;
using Ease.Schedulemanager.Tasks;
using Ease.Mediator.Auth;
using Ease.Mediator.Account;
using Ease.Mediator.AccountRecovery;
using Ease.Mediator.Checkout;
using Ease.Mediator.Customisation;
using Ease.Mediator.Debug;
using Ease.Mediator.Onboarding;
using Ease.Mediator.Session;
using Ease.Mediator.Splash;
using Ease.Mediator.TrainingSelection;
using Ease.Mediator.Videos;
using Ease.Mediator.View;
using Ease.Mediator.Welcome;

namespace Ease.Model
{
    public class GeneralContextModule : Autofac.Module
    {
        /// <summary>
        /// Set once in the constructor and passed to each registration below that supplies an
        /// Assembly constructor argument.
        /// </summary>
        public System.Reflection.Assembly easeAssembly;

        public GeneralContextModule()
        {
            // ThisAssembly is the assembly of the concrete module type, so a subclass defined in
            // another assembly would capture that assembly instead.
            easeAssembly = this.ThisAssembly;
        }

        /// <summary>
        /// Registration order here does not decide construction order, but if a service were
        /// registered twice, a single resolve would return the later registration.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // RegisterType without As exposes only the concrete type, and without SingleInstance
            // every resolve builds a new mediator.
            builder.RegisterType<SplashViewMediator>();
            builder.RegisterType<WelcomeMediator>();
            builder.RegisterType<OnBoardingVideoMediator>();

            // As replaces the self registration, so this mediator can be requested only as
            // IAuthMediator, never as AuthMediator.
            builder.RegisterType<AuthMediator>().As<IAuthMediator>();
            // Properties: the handler that makes the reset calls.
            builder.RegisterType<PasswordRecoveryViewMediator>().PropertiesAutowired();
            // Closed over this app's view and action enums; a fresh handler is created for each
            // consumer that receives one.
            builder.RegisterType<PasswordRecoveryHandler<ViewEnumeration, EaseViewActions>>();
          
            builder.RegisterType<SessionOverviewMediator>();

            builder.RegisterType<SessionDetailViewMediator>();
            builder.RegisterType<TrainingSelectionViewMediator>();
            builder.RegisterType<VideosViewMediator>();

            builder.RegisterType<TrainingDetailMediator>();
            builder.RegisterType<CheckoutViewMediator>();
            builder.RegisterType<AccountViewMediator>().As<IAccountViewMediator>();

            builder.RegisterType<HelpViewMediator<ViewEnumeration, EaseViewActions>>();
            builder.RegisterType<TOSViewMediator<ViewEnumeration, EaseViewActions>>();
            builder.RegisterType<PrivacyPolicyViewMediator<ViewEnumeration, EaseViewActions>>();
            builder.RegisterType<DebugViewerMediator>();

            builder.RegisterType<EditLanguageMediator<ViewEnumeration, EaseViewActions>>().As<IEditLanguageMediator>();

            builder.RegisterType<CustomisationMediator>();
            // The TypedParameter fills the constructor parameter of type Assembly with
            // easeAssembly, and the container still supplies any other parameters.
            builder.RegisterType<OnboardingQuestionMediator>().WithParameters(new List<Autofac.Core.Parameter>
            {
                    new TypedParameter(typeof(Assembly), easeAssembly),
            });
            builder.RegisterType<OnboardingPostRegistrationMediator>();

            // One Database object answers every IDatabase request for the container's lifetime.
            builder.RegisterType<SynaptikonFramework.Database.Database>().SingleInstance().As<IDatabase>();
            // Not SingleInstance, so each consumer gets its own DatabaseVersionManager.
            builder.RegisterType<DatabaseVersionManager>().As<IDatabaseVersionManager>();

            builder.RegisterType<NNAuthentication.AuthDatabaseAccessor>().SingleInstance().As<SynaptikonFramework.Interfaces.Auth.IAuthStorage>();
            // StatisticFactory.PremiumState() runs once, while Load executes, and its StatType
            // fills the accessor's int constructor parameter. A TypedParameter matches any
            // parameter of that type, so a second int parameter would receive the same value.
            builder.RegisterType<StatisticsDatabaseAccessor>().SingleInstance().WithParameters(new List<Autofac.Core.Parameter>
            {
                new TypedParameter(typeof(int), StatisticFactory.PremiumState().StatType),
            }).As<IStatisticsAccessor>();
            // Exposed as its own class as well as the interface because the versioned-store list
            // below resolves the concrete type; under SingleInstance both requests return one
            // object.
            builder.RegisterType<PurchasesDatabaseAccessor>().SingleInstance().As<IPurchasesDatabaseAccessor, PurchasesDatabaseAccessor>();
            builder.RegisterType<TrainingDatabaseAccessor>().SingleInstance();
            builder.RegisterType<SynaptikonFramework.Xamarin.Database.Logger.LoggerDatabaseAccessor>().SingleInstance().As<SynaptikonFramework.Interfaces.DebugLog.ILoggerStorage>();

            builder.RegisterType<SessionProgressDatabaseAccessor>().SingleInstance();
            // Listed under its own type because the versioned-store list resolves
            // UserDatabaseAccessor, while other consumers can use IUserStorageAccessor; both share
            // the singleton.
            builder.RegisterType<SynaptikonFramework.User.UserDatabaseAccessor>().SingleInstance().As<UserDatabaseAccessor, SynaptikonFramework.Xamarin.User.IUserStorageAccessor >();

            builder.RegisterType<GenericDataDatabaseAccessor>().SingleInstance().As<IGenericDataAccessor>();
            builder.RegisterType<StatisticsUserManager>().SingleInstance().As<IStatisticsUserManager>();

            // Both parameters are matched by type, so the path string goes to the string
            // constructor parameter. The class is also exposed as itself because the
            // versioned-store list resolves it that way.
            builder.RegisterType<AttributionUserTypeConfigAccessor>().SingleInstance().WithParameters(new List<Autofac.Core.Parameter>
            {
                new TypedParameter(typeof(Assembly), easeAssembly),
                new TypedParameter(typeof(string), "Ease.Resources.AttributionUserTypeConfig.json"),
            }).As<IAttributionUserTypeConfigAccessor, AttributionUserTypeConfigAccessor>();
            builder.RegisterType<NNBridge.GenericMessage.Mediator.GenericBridgeMessageMediator<ViewEnumeration>>();
            // Registered only as itself, which is the type the versioned-store list asks for.
            builder.RegisterType<BridgeDatabaseAccessor>().SingleInstance();
            builder.RegisterType<BridgeManager<ViewEnumeration>>().SingleInstance();

            builder.RegisterType<BridgeTaskFactory<ViewEnumeration>>().SingleInstance();
            // Any request for BridgeSurveyMessageTask<ViewEnumeration> yields the Ease subclass,
            // which cannot be resolved under its own type.
            builder.RegisterType<Ease.Schedulemanager.Tasks.EaseBridgeSurveyMessageTask>().As<BridgeSurveyMessageTask<ViewEnumeration>>();
            builder.RegisterType<UpdateBridgeTask<ViewEnumeration>>();
            // Pins the task's ViewEnumeration constructor argument to GenericBridgeMessage; each
            // resolve creates a new task.
            builder.RegisterType<GenericBridgeMessageTask<ViewEnumeration>>().WithParameters(new List<Autofac.Core.Parameter>
            {
                new TypedParameter(typeof(ViewEnumeration), ViewEnumeration.GenericBridgeMessage),
            });

            // Exposed as its own type too, so the versioned-store list can resolve it.
            builder.RegisterType<SynaptikonFramework.Xamarin.Database.Schedulemanager.ScheduledTasksDatabaseAccessor>().SingleInstance().As<IScheduledTasksManagerStorage, ScheduledTasksDatabaseAccessor>();
            // The context c is only valid while this registration is being activated, so the
            // lambda resolves IComponentContext and captures that instead. Each call resolves the
            // 13 stores into a fresh array. Every one of them is SingleInstance in this module, so
            // repeated calls return the same objects in the same order. A store whose registration
            // is missing fails only when the delegate is invoked, not when the container is built.
            builder.Register<Func<IDatabaseAccessor<IVersioned>[]>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => new IDatabaseAccessor<IVersioned>[] {
                    context.Resolve<IGenericDataAccessor>(),
                    context.Resolve<EaseAppConfigDatabaseAccessor>(),
                        context.Resolve<IAuthStorage>(),
                    context.Resolve<TrainingDatabaseAccessor>(),
                    context.Resolve<UserDatabaseAccessor>(),
                    context.Resolve<SessionProgressDatabaseAccessor>(),
                    context.Resolve<IStatisticsAccessor>(),
                    context.Resolve<PurchasesDatabaseAccessor>(),
                    context.Resolve<Ease.OnBoarding.OnBoardingDatabaseAccessor>(),
						context.Resolve<SynaptikonFramework.Interfaces.DebugLog.ILoggerStorage>(),
                    context.Resolve<AttributionUserTypeConfigAccessor>(),
                    context.Resolve<ScheduledTasksDatabaseAccessor>(),
                    context.Resolve<BridgeDatabaseAccessor>()
				};
            });
            // The lookup is deferred until the delegate is called, so the UserManager singleton is
            // built on the first call rather than when the consumer is constructed.
            builder.Register<Func<IUserManager>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<IUserManager>();
            });

            // Deferred lookup of the shared logger store, following the same captured-context
            // pattern.
            builder.Register<Func<ILoggerStorage>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<ILoggerStorage>();
            });

            // Both managers are SingleInstance, so every consumer of either interface receives the
            // same object.
            builder.RegisterType<TrainingManager>().SingleInstance().As<ITrainingManager>();
            builder.RegisterType<SessionManager>().SingleInstance().As<ISessionManager>();

            builder.RegisterType<Ease.OnBoarding.OnBoardingManager>().As<IOnBoardingManager>().SingleInstance();
            // NamedParameter matches by constructor parameter name, so the constructor parameter
            // must be called configPath. If it were renamed, the path would no longer be supplied,
            // and resolution would fail at runtime instead of at compile time.
            builder.RegisterType<Ease.OnBoarding.OnBoardingDatabaseAccessor>().SingleInstance().WithParameters(new List<Autofac.Core.Parameter>
            {
                new TypedParameter(typeof(Assembly), easeAssembly),
                new NamedParameter("configPath", "Ease.Resources.OnBoardingConfiguration.json"),
            });
            builder.RegisterType<SessionProgressManager>().As<ISessionProgressManager>().SingleInstance();
            builder.RegisterType<InventoryManager>().As<IInventoryManager>().SingleInstance();

            // One instance serves the base AppConfigDatabaseAccessor, its own type and
            // IAppConfigStorage. The base type is what the Func factory further down resolves, and
            // the own type is what the versioned-store list resolves. Both path arguments depend
            // on the constructor names configPath and apiConfigPath.
            builder.RegisterType<EaseAppConfigDatabaseAccessor>().SingleInstance().WithParameters(new List<Autofac.Core.Parameter>
            {
                new TypedParameter(typeof(Assembly), easeAssembly),
                new NamedParameter("configPath", "Ease.Resources.AppConfiguration.json"),
                new NamedParameter("apiConfigPath", "Ease.Resources.ApiConfiguration.json"),
            }).As<SynaptikonFramework.Configuration.AppConfigDatabaseAccessor, EaseAppConfigDatabaseAccessor, SynaptikonFramework.Xamarin.Configuration.IAppConfigStorage>();

            builder.RegisterType<UserManager>().SingleInstance().As<IUserManager>();
            builder.RegisterType<SynaptikonFramework.Database.Statistics.StatisticSyncManager>().SingleInstance();
            builder.RegisterType<ProductManager>().SingleInstance().As<IProductManager>();

            // A single RestAPIManager answers both IRestAPIManager and
            // IRestAPIManagerAuthentication requests.
            builder.RegisterType<RestAPIManager>().SingleInstance().As<IRestAPIManager, IRestAPIManagerAuthentication>();
            // The Assembly and the key path string are matched by parameter type, like the other
            // resource-backed registrations.
            builder.RegisterType<LoginManager>().SingleInstance().As<ILoginManager>().WithParameters(new List<Autofac.Core.Parameter>           
                                                                                           {
                                                                                new TypedParameter(typeof(Assembly), easeAssembly),
                                                                                new TypedParameter(typeof(string), "Ease.Resources.public.key"),
                                                                            });
            // One EaseViewManager serves both the app-specific interface and the generic action
            // view manager closed over this app's enums.
            builder.RegisterType<EaseViewManager>().As<IEaseViewManager, IActionViewManager<ViewEnumeration, EaseViewActions>>().SingleInstance();
            builder.RegisterType<RhutineManager>().SingleInstance();
            builder.RegisterType<Ease.Schedulemanager.EaseScheduledTasksManager>().As<IScheduledTasksManager>().SingleInstance();

            // Not shared, so each resolve yields a new task.
            builder.RegisterType<CompleteUnfinishedPurchasesTask>();

            // Requests for IBaseAppState and for EaseAppState return the same instance.
            builder.RegisterType<EaseAppState>().As<IBaseAppState, EaseAppState>().SingleInstance();

            builder.RegisterType<EaseRatingTask>();

            builder.RegisterType<ShowWelcomeMessageTask>();
            builder.RegisterType<AfterSessionSurveyMessageTask>();
            builder.RegisterType<AfterSessionShortSurveyMessageTask>();
            builder.RegisterType<PromotedPurchaseTaskFactory>().As<IPromotedPurchaseTaskFactory>();
            builder.RegisterType<PromotedPurchaseTask>();

            // This factory calls new directly, bypassing the container, so each call yields a
            // separate AdvancedTimer and nothing is injected into it.
            builder.Register<Func<IAdvancedTimer>>(c => {return () => new AdvancedTimer();});
            // Direct IAdvancedTimer injection also creates a new timer for each consumer.
            builder.RegisterType<AdvancedTimer>().As<IAdvancedTimer>();

            // Deferred lookup of the single RestAPIManager instance through the captured context.
            builder.Register<Func<IRestAPIManager>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<IRestAPIManager>();
            });

            builder.Register<Func<IGenericDataAccessor>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<IGenericDataAccessor>();
            });

            // Resolves the base-class service, which the EaseAppConfigDatabaseAccessor
            // registration above satisfies.
            builder.Register<Func<AppConfigDatabaseAccessor>>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<AppConfigDatabaseAccessor>();
            });

            // A new LogPostObject is built on every resolve.
            builder.RegisterType<LogPostObject>();
            // The logger reaches its store and the REST client through the two factories above.
            builder.RegisterType<Logger>().SingleInstance().As<ILogger>();

            // Properties: the list of versioned stores it brings up to date.
            builder.RegisterType<EaseAppInitializationManager>().SingleInstance().PropertiesAutowired();
            // Requests for BasePostLogin receive a new PostLogin each time; PostLogin is not
            // resolvable as itself.
            builder.RegisterType<PostLogin>().As<BasePostLogin>();
            builder.RegisterType<ABTestManager>();
            builder.RegisterType<UserFeedbackHelper>().As<IUserFeedbackHelper>();
        }
    }
}
