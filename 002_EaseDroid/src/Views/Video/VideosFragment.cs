/*
 * The videos tab. It reuses the course list layout, with its title changed, and sends its
 * arguments to the mediator on each start. Each VideosViewUpdateVO replaces all cards with one
 * training-selection card per video, with the lock image shown for locked videos. Tapping a card,
 * locked or not, sends VideoSelectedVO with that video, and the mediator decides what follows.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Autofac;
using Ease.Mediator.Videos;
using Ease.Mediator.Videos.ValueObjects;
using SynaptikonFramework.MVC;

namespace Ease.Droid.Views.Video
{
    /// <summary>
    /// The videos tab: a card for each video; choosing one opens the video screen with its file.
    /// </summary>
    public class VideosFragment : Fragment, IMVCView
    {
        private VideosViewMediator _mediator;
        private ViewGroup _videos;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_overview_courses, container, false);
            view.FindViewById<TextView>(Resource.Id.title).SetText(Resource.String.videos_title);
            // The list view is used as a plain ViewGroup, and cards are added to it directly.
            _videos = view.FindViewById<ViewGroup>(Resource.Id.trainings_recycler_view);
            _mediator = App.Container.Resolve<VideosViewMediator>(new TypedParameter(typeof(IMVCView), this));
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Arguments)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (Popups.Show(Activity, data, _mediator))
            {
                return;
            }
            if (data is VideosViewUpdateVO update)
            {
                // Cleared first, so repeated updates do not duplicate cards.
                _videos.RemoveAllViews();
                foreach (var video in update.Videos)
                {
                    // Inflated with the list as parent for layout parameters but not attached;
                    // AddView attaches it.
                    var card = LayoutInflater.From(Context).Inflate(Resource.Layout.content_training_selectioncard, _videos, false);
                    card.FindViewById<TextView>(Resource.Id.courseTitle).Text = video.Name;
                    card.FindViewById<TextView>(Resource.Id.description).Text = video.Description;
                    card.FindViewById(Resource.Id.lockImage).Visibility = video.Unlocked ? ViewStates.Gone : ViewStates.Visible;
                    // The foreach variable is a fresh one each iteration, so each card sends its
                    // own video.
                    card.Click += (sender, e) => _mediator.SetData(new VideoSelectedVO(video));
                    _videos.AddView(card);
                }
            }
        }

        public override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
