/*
 * Starts the app-start flow through the splash mediator and routes its result, as a broadcast, to
 * this activity's own receiver before handing it back to the mediator. UpdateView packs the result
 * into an intent; SplashBroadcastManager receives it and calls initialized, which rebuilds a
 * result value object from what the receiver holds. The receiver is registered before the mediator
 * starts, so the broadcast is not missed, and it is unregistered on destroy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Mediator.Splash;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Model.Init;

namespace Ease2.Droid.Views.Splash
{
    /// <summary>
    /// The launcher: its mediator runs the app start; the result comes back to this screen as a broadcast,
    /// and handed to the mediator it leads to the next view.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true)]
    public class SplashActivity : AppCompatActivity, IMVCView
    {
        private const string ActionAppInitialized = "ease.action.APP_INITIALIZED";

        private SplashViewMediator _mediator;
        private SplashBroadcastManager _broadcastManager;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_splash);

            _broadcastManager = new SplashBroadcastManager(initialized, Finish);
            RegisterReceiver(_broadcastManager, new IntentFilter(ActionAppInitialized));

            _mediator = App.Container.Resolve<SplashViewMediator>(new TypedParameter(typeof(IMVCView), this));
            // Sent once, on create: each start message runs the app start again.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            var result = data as AppInitializationResultVO;
            if (result != null)
            {
                var extras = new Bundle();
                // Each extra is copied as a string into one nested bundle stored under
                // viewExtraData.
                foreach (var pair in result.ViewExtraData)
                {
                    extras.PutString(pair.Key, pair.Value);
                }
                // Success becomes Result.Ok and failure Result.Canceled, sent as an int.
                SendBroadcast(new Intent(ActionAppInitialized)
                    .PutExtra("resultCode", (int)(result.Success ? Result.Ok : Result.Canceled))
                    .PutExtra("viewExtraData", extras)
                    .PutExtra("loggedIn", result.LoggedIn)
                    .PutExtra("crossProductInit", result.CrossProductInit));
            }
        }

        private void initialized()
        {
            // Passes true as the success flag, with the login state and extras taken from the
            // receiver.
            _mediator.SetData(new AppInitializationResultVO(true, _broadcastManager.LoggedIn, _broadcastManager.CrossProductInit, _broadcastManager.ExtraData));
        }

        protected override void OnDestroy()
        {
            UnregisterReceiver(_broadcastManager);
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
