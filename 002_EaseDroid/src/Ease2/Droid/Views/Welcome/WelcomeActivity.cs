/*
 * Shows the welcome screen and passes the user's choice of path to the welcome mediator, which
 * decides where to go next; the view takes no data back, so UpdateView is empty. Like the other
 * screens, it announces each start to the mediator and disposes the mediator on destroy.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Mediator.Welcome;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.Welcome.ValueObjects;

namespace Ease2.Droid.Views.Welcome
{
    /// <summary>
    /// The two ways in: a new user or one with an account.
    /// </summary>
    [Activity]
    public class WelcomeActivity : AppCompatActivity, IMVCView
    {
        private WelcomeMediator _mediator;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_welcome);

            _mediator = App.Container.Resolve<WelcomeMediator>(new TypedParameter(typeof(IMVCView), this));
            FindViewById<Button>(Resource.Id.newUserButton).Click += (sender, e) => _mediator.SetData(new NewUserSelectedVO());
            FindViewById<Button>(Resource.Id.returningUserButton).Click += (sender, e) => _mediator.SetData(new ReturningUserSelectedVO());
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Passes the intent's extras on each start, including a return from a later screen.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
        }

        protected override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
