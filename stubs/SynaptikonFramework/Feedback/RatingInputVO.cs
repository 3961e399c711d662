// Stands in for the framework's rating answer value object.
using SynaptikonFramework.MVC;

namespace SynaptikonFramework.Xamarin.Feedback
{
    /// <summary>
    /// Sent by the view when the user has answered the rating popup and the feedback text popup.
    /// </summary>
    public class RatingInputVO : IViewValueObject
    {
        public enum Rating
        {
            Like,
            Neutral,
            Dislike
        }

        public Rating SelectedRating { get; }

        public string Feedback { get; }

        public RatingInputVO(Rating selectedRating, string feedback)
        {
            SelectedRating = selectedRating;
            Feedback = feedback;
        }
    }

    /// <summary>
    /// Asks the view to show the rating popup (rating_popup_* texts: like, neutral, dislike, then
    /// the feedback text popup); the view answers with RatingInputVO.
    /// </summary>
    public class ShowRatingPopupVO : IViewValueObject
    {
    }
}
