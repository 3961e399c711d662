/*
 * Lets the training-configuration variant be edited and shows the push token, passing both to the
 * mediator on submit. The mediator fills both fields on start and later reports the variant in
 * force after its update, through UpdateView.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator.Debug;
using Ease.Mediator.Debug.ValueObjects;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Debug
{
    /// <summary>
    /// Debug settings: the training-configuration variant (a new one is set with the submit button, and the
    /// variant in force after the refresh is shown) and the push token.
    /// </summary>
    [Activity]
    public class DebugActivity : AppCompatActivity, IMVCView
    {
        private DebugViewerMediator _mediator;
        private EditText _variant;
        private TextView _pushToken;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_debug);

            _variant = FindViewById<EditText>(Resource.Id.textTraingConfingVariant);
            _pushToken = FindViewById<TextView>(Resource.Id.pushTokenLabel);
            _mediator = App.Container.Resolve<DebugViewerMediator>(new TypedParameter(typeof(IMVCView), this));
            // Sends the variant and the token exactly as displayed, without trimming.
            FindViewById<Button>(Resource.Id.DebugSubmitButton).Click += (sender, e) => _mediator.SetData(new DebugSettingsUpdateVO(_variant.Text, _pushToken.Text));
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is DebugSettingsUpdateVO settings)
            {
                // Fills both fields from the mediator's current settings.
                _variant.Text = settings.TrainingVarinat;
                _pushToken.Text = settings.PushToken;
            }
            else if (data is TraningConfigVariantUpdateResultVO result)
            {
                // Only the variant is replaced; the token field keeps its text.
                _variant.Text = result.TrainingVarinat;
            }
        }

        protected override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
