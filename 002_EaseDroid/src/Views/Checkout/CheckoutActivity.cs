/*
 * Shows the products that can be bought, the error of a failed purchase and the terms and privacy
 * links, driven by a mediator created for this activity. Taps become value objects passed to the
 * mediator's SetData. The mediator answers through UpdateView, which first lets Popups take rating
 * and welcome requests and then rebuilds the product buttons, shows the error or closes the
 * screen. The mediator is resolved in OnCreate, told the view started on every OnStart, and
 * disposed in OnDestroy.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator.Checkout;
using Ease.Model;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.Auth;
using SynaptikonFramework.Xamarin.MVC.Mediator.Checkout;

namespace Ease.Droid.Views.Checkout
{
    /// <summary>
    /// The purchase of premium: the products to buy, the error of a failed purchase, and the terms and
    /// privacy links.
    /// </summary>
    [Activity]
    public class CheckoutActivity : AppCompatActivity, IMVCView
    {
        private CheckoutViewMediator _mediator;
        private ViewGroup _products;
        private TextView _error;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_checkout);

            _products = FindViewById<ViewGroup>(Resource.Id.checkout_purchaseHolder);
            _error = FindViewById<TextView>(Resource.Id.message);
            // Passing this activity as the IMVCView is how the mediator finds the view it calls
            // UpdateView on.
            _mediator = App.Container.Resolve<CheckoutViewMediator>(new TypedParameter(typeof(IMVCView), this));
            FindViewById<Button>(Resource.Id.main_menu_tos).Click += (sender, e) => _mediator.SetData(new LinkClickedVO(EaseViewActions.TOS.ToString()));
            FindViewById<Button>(Resource.Id.main_menu_policy).Click += (sender, e) => _mediator.SetData(new LinkClickedVO(EaseViewActions.PrivacyPolicy.ToString()));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every start, including a return from another screen, so the mediator can
            // reload each time.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            // Rating and welcome requests end here, and the products or error below stay as they
            // were.
            if (Popups.Show(this, data, _mediator))
            {
                return;
            }
            if (data is CheckoutProductsVO products)
            {
                // Clearing first keeps repeated product lists from piling up; each button captures
                // its own product.
                _products.RemoveAllViews();
                foreach (var product in products.Products)
                {
                    var button = new Button(this) { Text = product.Name };
                    button.Click += (sender, e) => _mediator.SetData(new ProductSelectedVO(product));
                    _products.AddView(button);
                }
            }
            else if (data is CheckoutErrorVO error)
            {
                // For example, an error "cancelled" shows the localised text followed by "
                // (cancelled)".
                _error.Text = GetString(Resource.String.checkout_error_content) + " (" + error.Error + ")";
                _error.Visibility = ViewStates.Visible;
            }
            else if (data is CheckoutPurchasedVO)
            {
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            // Disposing here ends the mediator together with the activity that created it.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
