/*
 * Sets up the dependency container once, when Android creates the process's Application object,
 * and publishes it through the static Container property that every screen reads with Resolve. The
 * shared module is registered first and the Android services after it. The container is then
 * built, and only after that is the store callback attached, because resolving needs a built
 * container. Activities and fragments rely on OnCreate having run, which Android ensures by
 * creating the Application before any activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Autofac;
using Ease.Droid.Implementations;
using Ease.Helper;
using Ease.Model;
using Ease.Model.FileManager;
using Ease.Schedulemanager.Tasks;
using Ease.Training;
using NNSystem.Droid;
using SynaptikonFramework.Droid.Utils;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Configuration;
using SynaptikonFramework.Interfaces.Database;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Interfaces.RemoteConfig;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.RemoteConfig;
using SynaptikonFramework.Tracking;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;
using SynaptikonFramework.Xamarin.Utils;

namespace Ease.Droid
{
    /// <summary>
    /// The Android application: builds the container of the shared code (GeneralContextModule) with the
    /// platform's implementations, before any screen or service starts.
    /// </summary>
    [Application]
    public class App : Application
    {
        /// <summary>
        /// Null until OnCreate builds it; it is set only there.
        /// </summary>
        public static IContainer Container { get; private set; }

        public App()
        {
        }

        /// <summary>
        /// The Xamarin runtime uses this when it wraps an existing Java object; without it the
        /// managed instance may fail to be created.
        /// </summary>
        protected App(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // For any service the module also registers, the Android registration below is the one
            // Resolve returns, because Autofac takes the last registration as the default.
            var builder = new ContainerBuilder();
            builder.RegisterModule(new GeneralContextModule());

            // The argument is matched by the constructor parameter's name, databasePath; the file
            // lives in the app's private files folder.
            builder.RegisterType<SynaptikonFramework.Database.Database>().SingleInstance().As<IDatabase>()
                .WithParameter("databasePath", Context.FilesDir.AbsolutePath + "/ease.db3");
            builder.RegisterType<LogTrackingManager>().SingleInstance().As<ITrackingManager, ITrackingManagerWithFacebook>();
            builder.Register(c => new RemoteConfiguration(EaseRemotConfigurationDefaults.DefaultsIOS)).SingleInstance().As<IRemoteConfiguration>();

            builder.RegisterType<AndroidAlarmManager>().SingleInstance().As<BaseAlarmManager>();
            builder.RegisterType<AudioPlayerImplementationNoPrepare>().SingleInstance().As<IAudioPlayer>()
                .WithParameter(new TypedParameter(typeof(Context), this));
            builder.RegisterType<UnzipImplementation>().SingleInstance().As<IUnzipper>();
            builder.RegisterType<AndroidFileManager>().SingleInstance().As<IFileManager>();
            builder.RegisterType<EaseAndroidViewManager>().SingleInstance().As<IViewManager<ViewEnumeration>>();
            // This one is not SingleInstance, so each resolve builds a new object.
            builder.RegisterType<NativeSystemInfo>().As<INativeSystemInfo>();

            builder.RegisterType<UIThreadDispatcher>().SingleInstance().As<IUIThreadDispatcher>();
            builder.RegisterType<AndroidLanguage>().SingleInstance().As<ILanguage>();
            // AutoActivate makes Build create this at once, even if nothing ever resolves it.
            builder.RegisterType<LocaleManager>().SingleInstance().As<ILocaleManager>().AutoActivate();
            builder.RegisterType<AndroidAppConfiguration>().SingleInstance().As<IXamarinAppConfiguration, IAppConfiguration>();
            builder.RegisterType<CrossDevicePasswordManager>().SingleInstance().As<ICrossDevicePasswordManager>();

            Container = builder.Build();
            // The store's promoted-purchase callback adds the task that leads a free user to the checkout.
            Container.Resolve<IProductManager>().PromotedProductChosen += async product => await Container.Resolve<IPromotedPurchaseTaskFactory>().AddPromotedPurchaseTask();
        }
    }
}
