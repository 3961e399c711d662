/*
 * Shows one bridge message sent by the generic bridge mediator and closes itself on either button.
 * The call-to-action button first reports acceptance to the mediator, then finishes; the close
 * button finishes without telling the mediator. The close button's visibility follows the
 * message's Cancelable flag.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Model;
using NNBridge.GenericMessage.Mediator;
using NNBridge.ValueObjects;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Bridge
{
    /// <summary>
    /// A message of a bridge campaign: its title, text and button (which opens the view the message names),
    /// and a close button when the message may be dismissed.
    /// </summary>
    [Activity]
    public class GenericBridgeActivity : AppCompatActivity, IMVCView
    {
        private GenericBridgeMessageMediator<ViewEnumeration> _mediator;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_generic_bridge);

            _mediator = App.Container.Resolve<GenericBridgeMessageMediator<ViewEnumeration>>(new TypedParameter(typeof(IMVCView), this));
            FindViewById<Button>(Resource.Id.popupMessageButton).Click += (sender, e) =>
            {
                // Reported before Finish, so the mediator receives it before OnDestroy disposes
                // the mediator.
                _mediator.SetData(new GenericBridgeMessageAcceptedVO());
                Finish();
            };
            // Closing this way sends nothing to the mediator.
            FindViewById<Button>(Resource.Id.closeButton).Click += (sender, e) => Finish();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is GenericBridgeMessageVO message)
            {
                FindViewById<TextView>(Resource.Id.popupMessageTitle).Text = message.Title;
                FindViewById<TextView>(Resource.Id.popupMessageContent).Text = message.Description;
                FindViewById<Button>(Resource.Id.popupMessageButton).Text = message.Call2ActionText;
                FindViewById<Button>(Resource.Id.closeButton).Visibility = message.Cancelable ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        protected override void OnDestroy()
        {
            // Pairs with the resolve in OnCreate.
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
