/*
 * Shows one training's title, description, progress bar, lock state and the list of its sessions.
 * Title and description come from the intent extras and language strings. The mediator sends the
 * progress through UpdateView. The call-to-action button and each session row send a
 * TrainingSelectedVO back, and the lock state decides whether the button reads select or purchase.
 * The mediator lives from OnCreate to OnDestroy.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator;
using Ease.Mediator.TrainingSelection;
using Ease.Mediator.TrainingSelection.ValueObjects;
using Ease.Model;
using Ease.Progress.Model;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Courses
{
    /// <summary>
    /// A training and its sessions with the user's progress. Choosing the training (the button) or one of its
    /// sessions goes to the mediator, which makes it the current training or opens the checkout.
    /// </summary>
    [Activity]
    public class TrainingDetailActivity : AppCompatActivity, IMVCView
    {
        private TrainingDetailMediator _mediator;
        private ILanguage _language;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_training_detail);

            _language = App.Container.Resolve<ILanguage>();
            _mediator = App.Container.Resolve<TrainingDetailMediator>(new TypedParameter(typeof(IMVCView), this));
            // The title comes straight from the extras. The description key is the
            // TrainingDescription prefix joined to the training id from the LoadTraining extra.
            FindViewById<TextView>(Resource.Id.courseTitle).Text = Intent.GetStringExtra(ViewExtraDataEnums.DashboardViewExtraData.ExtraInfo_TrainingTitle.ToString());
            FindViewById<TextView>(Resource.Id.description).Text = _language.GetString(AppLanguageConstants.TrainingDescription + Intent.GetStringExtra(ViewExtraDataEnums.DashboardViewExtraData.LoadTraining.ToString()));
            // The button passes no training, so the mediator goes by the training it has already
            // loaded.
            FindViewById<Button>(Resource.Id.cta_button).Click += (sender, e) => _mediator.SetData(new TrainingSelectedVO(null));
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is TrainingDetailedProgressVO progress)
            {
                var bar = FindViewById<ProgressBar>(Resource.Id.progress);
                // A training with 8 sessions and 2 finished (by OriginalState) shows 2 of 8.
                bar.Max = progress.Sessions.Count;
                bar.Progress = progress.Sessions.Values.Count(s => s.OriginalState == LevelState.Finished);
                FindViewById(Resource.Id.lockImage).Visibility = progress.Unlocked ? ViewStates.Gone : ViewStates.Visible;
                FindViewById<Button>(Resource.Id.cta_button).SetText(progress.Unlocked ? Resource.String.training_detail_selectbutton : Resource.String.training_detail_purchasebutton);

                var sessions = FindViewById<ViewGroup>(Resource.Id.recycler_view);
                sessions.RemoveAllViews();
                // Rows follow the dictionary keys in order, because the dictionary's own order is
                // not defined.
                foreach (var session in progress.Sessions.OrderBy(s => s.Key).Select(s => s.Value))
                {
                    // The title key is the prefix, the training id, "_" and the position; for
                    // training "t1" and position 2 it ends in "t1_2". The current State follows in
                    // brackets.
                    var item = new TextView(this) { Text = _language.GetString(AppLanguageConstants.TrainingSessionTitle + progress.TrainingId + "_" + session.Position) + " (" + session.State + ")" };
                    // The row sends its session id along with no training.
                    item.Click += (sender, e) => _mediator.SetData(new TrainingSelectedVO(null, session.SessionId));
                    sessions.AddView(item);
                }
            }
        }

        protected override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
