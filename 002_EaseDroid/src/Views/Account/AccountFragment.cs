/*
 * Shows the account tab and wires it to two mediators: the account mediator for user data, menu
 * actions and logout, and the language mediator for the language list and choice. Both mediators
 * call back into the same UpdateView, which tells them apart by value object type. The language
 * list appears only after the language button sends a start message. Picking an entry sends its
 * key, and the LanguageChangedVO reply jumps to the splash view with a cleared stack.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Autofac;
using Ease.Interface;
using Ease.Model;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.Account;
using SynaptikonFramework.Xamarin.MVC.Mediator.Account.ValueObjects;
using SynaptikonFramework.Xamarin.MVC.Mediator.Language;

namespace Ease.Droid.Views.Account
{
    /// <summary>
    /// The account tab: the user's name, e-mail and free or premium state; its menu opens the info pages,
    /// the checkout, the debug screen (debug users) and the language list, and logs out. A new language
    /// starts the app anew, so every text and the training catalogue follow it.
    /// </summary>
    public class AccountFragment : Fragment, IMVCView
    {
        private IAccountViewMediator _mediator;
        private IEditLanguageMediator _languageMediator;
        private TextView _name;
        private TextView _email;
        private TextView _state;
        private View _debug;
        private ViewGroup _languages;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_account, container, false);
            _name = view.FindViewById<TextView>(Resource.Id.textUserName);
            _email = view.FindViewById<TextView>(Resource.Id.textEmailAddress);
            _state = view.FindViewById<TextView>(Resource.Id.account);
            _debug = view.FindViewById<View>(Resource.Id.main_menu_debug);
            _languages = view.FindViewById<ViewGroup>(Resource.Id.editListView);

            _mediator = App.Container.Resolve<IAccountViewMediator>(new TypedParameter(typeof(IMVCView), this));
            _languageMediator = App.Container.Resolve<IEditLanguageMediator>(new TypedParameter(typeof(IMVCView), this));
            menuEntry(view, Resource.Id.inapppurchases, EaseViewActions.Checkout);
            menuEntry(view, Resource.Id.main_menu_tos, EaseViewActions.TOS);
            menuEntry(view, Resource.Id.main_menu_policy, EaseViewActions.PrivacyPolicy);
            menuEntry(view, Resource.Id.main_menu_help, EaseViewActions.Help);
            menuEntry(view, Resource.Id.info, EaseViewActions.About);
            menuEntry(view, Resource.Id.main_menu_debug, EaseViewActions.Debug);
            // A fresh ViewStartedVO with no extras asks the language mediator for its list.
            view.FindViewById<Button>(Resource.Id.main_menu_language).Click += (sender, e) => _languageMediator.SetData(new ViewStartedVO());
            view.FindViewById<Button>(Resource.Id.profileLogoutButton).Click += (sender, e) => _mediator.SetData(new LogoutVO());
            return view;
        }

        /// <summary>
        /// Each menu button sends its action to the account mediator, which decides what to open.
        /// </summary>
        private void menuEntry(View view, int id, EaseViewActions action)
        {
            view.FindViewById<Button>(id).Click += (sender, e) => _mediator.SetData(new AccountViewActionVO<EaseViewActions>(action));
        }

        public override void OnStart()
        {
            base.OnStart();
            // Fragment arguments, not an intent, carry this tab's extras.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is AccountDataVO account)
            {
                _name.Text = account.Name;
                _email.Text = account.Email;
                _state.SetText(account.Premium ? Resource.String.account_premium : Resource.String.account_free);
                // The debug entry stays hidden unless the account data marks a debug user.
                _debug.Visibility = account.Debug ? ViewStates.Visible : ViewStates.Gone;
            }
            else if (data is LanguageListVO list)
            {
                // Rebuilt on each list, so opening it again does not duplicate entries.
                _languages.RemoveAllViews();
                foreach (var language in list.Languages)
                {
                    var item = new Button(Context) { Text = language.Value };
                    // language is the foreach variable, fresh on each pass, so each button sends
                    // its own key while showing the value as its text.
                    item.Click += (sender, e) => _languageMediator.SetData(new LanguageSelectedVO(language.Key));
                    _languages.AddView(item);
                }
            }
            else if (data is LanguageChangedVO)
            {
                App.Container.Resolve<IEaseViewManager>().JumpToView(ViewEnumeration.Splash, ViewMangerTansition.Clear);
            }
        }

        /// <summary>
        /// Only mediators that implement IDisposable are disposed; for any other, the cast yields
        /// null and nothing happens.
        /// </summary>
        public override void OnDestroy()
        {
            (_mediator as IDisposable)?.Dispose();
            (_languageMediator as IDisposable)?.Dispose();
            base.OnDestroy();
        }
    }
}
